/*
 * Handles dragging items. Beginning a drag spawns a clone under parent, dragging moves the clone
 * to the pointer, and ending the drag hands the clone to tableManager. The game answers through
 * TableManager with placeItemOnOriginalPlace, itemCanMove or trashItem, which tween the clone
 * home, allow dragging, or destroy it after 0.3 s. isMoveable gates every drag step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
 public class ItemDrag : MonoBehaviour, IBeginDragHandler, IEndDragHandler,IDragHandler,IPointerDownHandler 
 { 
 public GameObject cloneObject;
 public GameObject cloneChild;
 public GameObject dumyObjectForCloneChild;
 public GameObject parent;
 public GameObject positionObject;
 public Camera camera;
 public TableManager tableManager;
 public bool isMoveable;
 void Start () {
 } 
 
public void OnDrag(PointerEventData eventData)
 {
  if(isMoveable)
  {
	  Vector3 newPositionOfCloneObject =  Input.mousePosition;
	  // ScreenToWorldPoint needs a distance from the camera, here 100 units, and the clone is
	  // raised 20 pixels above the pointer.
	  newPositionOfCloneObject.z = 100; 
	  newPositionOfCloneObject.y = newPositionOfCloneObject.y + 20;
	  cloneObject.transform.position =  camera.ScreenToWorldPoint(newPositionOfCloneObject);
	  cloneObject.transform.localScale = new Vector3(1f,1f,1f);
   }
 }
 
 public void OnBeginDrag(PointerEventData eventData)
 {
  // The clone receives a child below, so a clone can never spawn a further clone of itself.
  if(isMoveable && transform.childCount == 0)
  {
	cloneObject = Instantiate(gameObject,transform.position,Quaternion.identity) as GameObject;
	cloneObject.name = transform.name;
	// The clone's own ItemDrag must point at itself, since later calls such as
	// placeItemOnOriginalPlace run on the clone's component.
	cloneObject.GetComponent<ItemDrag>().cloneObject = cloneObject;
	cloneObject.GetComponent<Image>().sprite = cloneObject.GetComponent<ItemSpecifications>().normalImage;
	cloneObject.GetComponent<Image>().SetNativeSize();
	cloneObject.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f,0.5f);
    cloneObject.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f,0.5f);
    cloneObject.GetComponent<RectTransform>().pivot = new Vector2(0.5f,0.5f);
	
	cloneObject.transform.localScale = new Vector3(1f,1f,1f);
	cloneObject.transform.SetParent(parent.transform,true);
	
	cloneChild = Instantiate(dumyObjectForCloneChild.gameObject,cloneObject.transform.position,Quaternion.identity) as GameObject;
	cloneChild.transform.SetParent(cloneObject.transform,true); 
	cloneChild.transform.localScale = new Vector3(1f,1f,1f);
	
	// A bowl's original is moved to anchored position (50, 21) and hidden while its clone is
	// dragged.
	if(transform.GetComponent<ItemSpecifications>().isBowl)
	{
	   transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(50f,21f,0f);
	   transform.GetComponent<Image>().enabled = false;
	}
   }
 }
 
 public void OnPointerDown(PointerEventData eventData)
 {
    // A vegetable or steak on the grill stops its animation and snaps back to positionObject when
    // touched.
    if(transform.GetComponent<ItemSpecifications>().isVegetable && transform.GetComponent<ItemSpecifications>().isItemOnGrill )
	{
		Animation anim = transform.GetComponent<Animation>();
		anim.Stop();
		transform.position = positionObject.transform.position;
	}
	else if(transform.GetComponent<ItemSpecifications>().isSteak && transform.GetComponent<ItemSpecifications>().isItemOnGrill )
	{
		Animation anim = transform.GetComponent<Animation>();
		anim.Stop();
		transform.position = positionObject.transform.position;
	}
 }
 
 public void OnEndDrag(PointerEventData eventData)  
 { 
   if(isMoveable)
   {
	 tableManager.itemHasBeenDroped(cloneObject);
   }
 }
 
 IEnumerator waitForDelete(float time)
 {
	yield return new WaitForSeconds(time);
	Destroy(cloneObject);
 }
 
 public void placeItemOnOriginalPlace(GameObject dropedItem)
 {
   cloneObject = dropedItem;
   // Items on a grill, on a plate, or bowls are only tweened back over 0.3 s; any other clone is
   // also destroyed once the tween ends.
   if(cloneObject.GetComponent<ItemSpecifications>().isItemOnGrill || cloneObject.GetComponent<ItemSpecifications>().isPlacedOnPlate || cloneObject.GetComponent<ItemSpecifications>().isBowl)
   {
	LeanTween.move(cloneObject,positionObject.transform.position,0.3f);
   }
   else
   {
	LeanTween.move(cloneObject,positionObject.transform.position,0.3f);
	StartCoroutine(waitForDelete(0.3f));
   }
 }
 
 public void itemCanMove()
 {
   isMoveable = true;
 }
 
 public void trashItem(GameObject trashedItem)
 {
   // The coroutine reads cloneObject only after its 0.3 s wait, so setting it on the next line
   // still makes trashedItem the one destroyed.
   StartCoroutine(waitForDelete(0.3f));
   cloneObject = trashedItem;
 }
	// Update is called once per frame
	void Update () {}
}
