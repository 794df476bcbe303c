/*
 * Lets a cake image be dragged over a UI canvas and delivered to a matching order. Dragging makes
 * the cake and its first child fully opaque; ending a drag or a delivery fades both to alpha 1 of
 * 255 and moves the cake back to the position saved in Start. A delivery only counts if the
 * order's OrderFF still has its cake active.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CakeController :  MonoBehaviour, IDragHandler, IBeginDragHandler,IEndDragHandler, IPointerDownHandler {

	private Vector2 pos;   //pos of localspace
	private Canvas myCanvas;
	private Vector3 startPosition;
	public int cakeCounter;
	public Image cakeImage;

	void Start () 
	{
		// The canvas is found by its "Canvas" tag, and OnDrag needs it for its math.
		myCanvas = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<Canvas> ();
		startPosition = GetComponent<RectTransform> ().position;
	}
	void Update () {
	}

	public void OnDrag(PointerEventData eventData)
	{
		// Reads the pointer from Input.mousePosition, not from eventData, and maps it into the
		// canvas's local space. It is then turned back into world space so the cake follows the
		// pointer.
		RectTransformUtility.ScreenPointToLocalPointInRectangle( myCanvas.transform as RectTransform, Input.mousePosition,myCanvas.worldCamera, out pos);
		transform.position = myCanvas.transform.TransformPoint (pos);
	}
	public void OnBeginDrag(PointerEventData eventData)	//Used to Drag and move the object
	{
		GetComponent<Image>().color = new Color32(255,255,255, 255);
		gameObject.transform.GetChild(0).GetComponent<Image>().color = new Color32(255,255,255, 255);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
	}
	public void OnEndDrag(PointerEventData eventData)	//Used to Drag and move the object
	{
		GetComponent<Image>().color = new Color32(255,255,255, 1);
		gameObject.transform.GetChild(0).GetComponent<Image>().color = new Color32(255,255,255, 1);
		GetComponent<RectTransform> ().position = startPosition;
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Tag "0" pairs with "Order 1", "1" with "Order 2", and so on up to "3" with "Order 4".
		// Any other pairing is ignored.
		if (other.tag == "0" && other.transform.name == "Order 1" ||
			other.tag == "1" && other.transform.name == "Order 2" ||
			other.tag == "2" && other.transform.name == "Order 3" ||
			other.tag == "3" && other.transform.name == "Order 4") {
			if (other.gameObject.GetComponent<OrderFF> ().isCakeActive) {	
				// Keeps cakeCounter in 1..8: a counter of 8 resets to 0, and the increment then
				// makes it 1.
				if(cakeCounter>=8){
					cakeCounter=0;
				}
				cakeCounter++;
			
				GetComponent<Image> ().color = new Color32 (255, 255, 255, 1);	
				gameObject.transform.GetChild (0).GetComponent<Image> ().color = new Color32 (255, 255, 255, 1);
				GetComponent<RectTransform> ().position = startPosition;
			

				other.transform.GetChild (0).GetChild (1).gameObject.SetActive (false);
				other.gameObject.GetComponent<OrderFF> ().isCakeActive = false;
				other.gameObject.GetComponent<OrderFF> ().checkIfOrderCompleted ();
			}
		}
	}
}
