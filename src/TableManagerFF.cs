/*
 * Forwards drops and taps from the item scripts to FFGameManager and manages the fries slots.
 * friesCookedTM shows each empty slot and adds a fresh ItemDragFF wired to this manager, and
 * placeOtherGlassForFilledTM later empties a slot and removes that component. Child 0 of this
 * object's parent is shown with new fries until the first slot is emptied, which the
 * DragFriesOnOrder pref records.
 */
using UnityEngine;

public class TableManagerFF : MonoBehaviour 
{

	public FFGameManager ffGameManager;
	public GameObject[] fries;

	public GameObject parentForFriesDrag;
	public GameObject dumyObjectForCloneOfChild;
	public GameObject[] positionOfFries;
	public Camera cameraForFriesDrag;

	public void Start()
	{

	}

	public void PickItemFromColdDrinkTM(GameObject glass)
	{
		glass.GetComponent<ItemDragFF>().makeItemMoveable();
	}

	public void itemHasBeenDropedTM(GameObject dropedItem)
	{
		ffGameManager.itemHasBeenDropedGM(dropedItem);
	}

	public void placeItemOnOriginalPlaceTM(GameObject dropedItem)
	{
		dropedItem.GetComponent<ItemDragFF>().placeItemOnOriginalPlace(dropedItem);
	}

	public void tappedOnItemTM(GameObject cloneOfPlate)
	{
		ffGameManager.tappedOnItemGM(cloneOfPlate);
	}

	public void trashItemTM(GameObject trashedItem)
	{
		trashedItem.GetComponent<ItemDragFF>().trashItem(trashedItem);
	}

	public void friesCookedTM()
	{
		for(int i=0; i<fries.Length; i++)
		{
			// Only inactive slots are refilled; active slots are left as they are, and
			// firesPlacedGM is called even when no slot was empty.
			if(fries[i].activeSelf == false)
			{
				if(PlayerPrefs.GetInt(Constants.DragFriesOnOrder, 0) == 0)
				{
					transform.parent.GetChild(0).gameObject.SetActive(true);
				}
				
				fries[i].SetActive(true);
				Animation anim = fries[i].GetComponent<Animation>();
				anim.Play();
				fries[i].GetComponent<UnityEngine.UI.Image>().enabled = true;

				addDragScriptOnFries(fries[i], i);
			}
		}

		ffGameManager.firesPlacedGM();
	}

	/// <summary>
	/// A new ItemDragFF is added every time, which is why placeOtherGlassForFilledTM destroys it.
	/// positionOfFries needs an entry for every fries index.
	/// </summary>
	public void addDragScriptOnFries(GameObject addDragScriptOnFries, int friesNumber)
	{
		addDragScriptOnFries.gameObject.AddComponent<ItemDragFF>();
		addDragScriptOnFries.GetComponent<ItemDragFF>().isMoveable = true;
		addDragScriptOnFries.GetComponent<ItemDragFF>().cloneObject = addDragScriptOnFries;
		addDragScriptOnFries.GetComponent<ItemDragFF>().parent = parentForFriesDrag;
		addDragScriptOnFries.transform.SetParent(parentForFriesDrag.transform);
		addDragScriptOnFries.GetComponent<ItemDragFF>().positionObject = positionOfFries[friesNumber];
		addDragScriptOnFries.GetComponent<ItemDragFF>().camera = cameraForFriesDrag;
		addDragScriptOnFries.GetComponent<ItemDragFF>().tableManagerFF = transform.GetComponent<TableManagerFF>();
		addDragScriptOnFries.GetComponent<ItemDragFF>().dumyObjectForCloneChild = dumyObjectForCloneOfChild;
	}

	public void placeOtherGlassForFilledTM(int friesNumber)
	{
		if(PlayerPrefs.GetInt(Constants.DragFriesOnOrder, 0) == 0)
		{
			PlayerPrefs.SetInt(Constants.DragFriesOnOrder, 1);
			transform.parent.GetChild(0).gameObject.SetActive(false);
		}
		
		fries[friesNumber].gameObject.SetActive(false);
		fries[friesNumber].GetComponent<UnityEngine.UI.Image>().enabled = false;

		// Destroy takes effect at the end of the frame, so the component stays attached for the
		// rest of this frame.
		Destroy(fries[friesNumber].GetComponent<ItemDragFF>());
	}

	/// <summary>
	/// True when at least one slot is inactive; an empty fries array gives false.
	/// </summary>
	public bool canCookFriesTM()
	{
		for(int i=0; i<fries.Length; i++)
		{
			if(fries[i].activeSelf == false)
			{
				return true;
			}
		}

		return false;
	}

	public void tappedOnPlateStartTotOfBurgerTM()
	{
		ffGameManager.tappedOnPlateStartTotOfBurger();
	}

	// Update is called once per frame
	void Update () 
	{

	}
}
