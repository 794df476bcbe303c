/*
 * Lets the player drag an item. On drag start a copy is built under parent with a placeholder
 * child, the pointer moves that copy, and on release the copy goes through tableManagerFF to the
 * game manager. TableManagerFF then sends it back or deletes it through the copy's own component.
 * Nothing moves until isMoveable is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemDragFF : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler
{

	public GameObject cloneObject;
	public GameObject cloneChild;
	public GameObject dumyObjectForCloneChild;

	public GameObject parent;
	public GameObject positionObject;

	public Camera camera;

	public TableManagerFF tableManagerFF;
	public bool isMoveable;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	/// <summary>
	/// The pointer is placed 100 units in front of the camera and 20 pixels higher, so the item
	/// sits a little above the finger.
	/// </summary>
	public void OnDrag(PointerEventData eventData)
	{
		if(isMoveable)
		{
			Vector3 mousePos = Input.mousePosition;
			mousePos.z = 100.0f;
			mousePos.y = mousePos.y + 20f;

			cloneObject.transform.position = camera.ScreenToWorldPoint(mousePos);
			cloneObject.transform.localScale = new Vector3(1,1,1);
		}
	}

	/// <summary>
	/// The copy also carries this script and receives a child below. A drag that starts on the copy
	/// therefore skips this block and, with cloneObject pointing at itself, moves the copy
	/// directly.
	/// </summary>
	public void OnBeginDrag(PointerEventData eventData)
	{
		if(isMoveable && transform.childCount == 0)
		{
			cloneObject = Instantiate(this.gameObject, transform.position, Quaternion.identity) as GameObject;
			cloneObject.name = transform.name;
			cloneObject.GetComponent<ItemDragFF>().cloneObject = cloneObject;

			cloneObject.GetComponent<UnityEngine.UI.Image>().sprite = cloneObject.GetComponent<ItemSpecificationsFF>().normalImage;
			cloneObject.GetComponent<UnityEngine.UI.Image>().SetNativeSize();

			cloneObject.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
			cloneObject.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
			cloneObject.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
			cloneObject.transform.localScale = new Vector3(1,1,1);

			cloneObject.transform.SetParent(parent.transform);
			cloneObject.GetComponent<TransitionScale>().enabled = false;

			cloneChild = Instantiate(dumyObjectForCloneChild.gameObject, cloneObject.transform.position, Quaternion.identity) as GameObject;
			cloneChild.transform.SetParent(cloneObject.transform);
			cloneChild.transform.localScale = new Vector3(1,1,1);
		}

		// Plate copies sit under the parent's parent while dragged and go back under parent in
		// OnEndDrag.
		if(transform.GetComponent<ItemSpecificationsFF>().isPlate)
		{
			cloneObject.transform.SetParent(parent.transform.parent.transform);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if(transform.GetComponent<ItemSpecificationsFF>().isPatty || transform.GetComponent<ItemSpecificationsFF>().isSausage)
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
			tableManagerFF.itemHasBeenDropedTM(cloneObject);
		}

		if(transform.GetComponent<ItemSpecificationsFF>().isPlate)
		{
			cloneObject.transform.SetParent(parent.transform);
		}
	}

	/// <summary>
	/// cloneObject is read only after the wait, so whatever it holds then is what gets destroyed.
	/// trashItem assigns it after starting this coroutine, so the trashed item is the one removed.
	/// </summary>
	IEnumerator waitForDelete(float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(this.cloneObject);
	}

	public void placeItemOnOriginalPlace(GameObject dropedItem)
	{
		cloneObject = dropedItem;

		// Names containing "Fries" tween to the anchor's local position and all others to its
		// world position. Cold drinks, vegetables and ketchup are destroyed when the 0.3 second
		// tween ends.
		if(transform.name.Contains("Fries"))
		{
			LeanTween.move(cloneObject, positionObject.transform.localPosition , 0.3f);
		}
		else
		{
			LeanTween.move(cloneObject, positionObject.transform.position , 0.3f);
		}

		if (dropedItem.GetComponent<ItemSpecificationsFF>().isColdDrink || dropedItem.GetComponent<ItemSpecificationsFF>().isVegitable || dropedItem.GetComponent<ItemSpecificationsFF>().isKatchup) 
		{
			StartCoroutine (waitForDelete (0.3f)); 
		}
	}

	public void placeKetchupOnOriginalPlace()
	{
		LeanTween.move(cloneObject, positionObject.transform.position , 0.3f);
		StartCoroutine(waitForDelete(0.3f));
	}

	public void makeItemMoveable()
	{
		isMoveable = true;
	}

	public void trashItem(GameObject trashedItem)
	{
		StartCoroutine(waitForDelete(0.3f));
		cloneObject = trashedItem;
	}
}
