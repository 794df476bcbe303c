/*
 * Routes dropped items onto the grills listed in grills. checkIfTriggerIsOnGrM and
 * placeItemOnGrillGrM pick the first grill that is empty and has an item over its trigger area,
 * and the latter also requires the grill's steak, vegetable or espetada type to match the item.
 * doChangesOnGrillGrM frees the first grill whose item is leaving, stopping its coroutines and
 * resetting its counters. The other methods forward cook and burn events to gameManager, and
 * autoTrashOn trashes items that are already burned.
 */
using UnityEngine;
using UnityEngine.UI;
public class GrillManager : MonoBehaviour {
public GameManager gameManager;
public GameObject[] grills;
public bool isAutoTrash;
void Start()
{}

 /// <summary>
 /// setTriggerFlag ends at 0 when some grill qualifies and 1 when none does; with an empty grills
 /// array it is left unchanged.
 /// </summary>
 public void checkIfTriggerIsOnGrM(GameObject dropedItem)
 {	
	for(int i = 0; i < grills.Length; i++)
	{
	  if(!grills[i].GetComponent<Grill>().isFilled && grills[i].GetComponent<GrillTriggerScript>().isTrigger)
	  {
		 gameManager.itemIsOnGrill(dropedItem);
		 gameManager.setTriggerFlag = 0;
		 break;
	  }
	  else
	  {
		gameManager.setTriggerFlag = 1;
	  }
	}
 }

 public void placeItemOnGrillGrM(GameObject dropedItem)
 {
	bool isPlaced = false;
	for(int i = 0; i < grills.Length; i++)
	{
	  if(!grills[i].GetComponent<Grill>().isFilled && grills[i].GetComponent<GrillTriggerScript>().isTrigger)
	  {
	       // An item is accepted only on a grill of its own type. A steak over a vegetable grill
	       // is skipped, and the loop tries the next grill.
	       if(grills[i].GetComponent<Grill>().steakGrill && dropedItem.GetComponent<ItemSpecifications>().isSteak ||
		     grills[i].GetComponent<Grill>().vegiGrill && dropedItem.GetComponent<ItemSpecifications>().isVegetable ||
			 grills[i].GetComponent<Grill>().espetadaGrill && dropedItem.GetComponent<ItemSpecifications>().isBBQ)
		   {

			// GrillTriggerScript ignores exits of items flagged as on a grill, so the flag is
			// cleared here rather than left to the exit event.
			grills[i].GetComponent<GrillTriggerScript>().isTrigger = false;
			grills[i].GetComponent<Grill>().ItemOnGrill(dropedItem);
			isPlaced = true;
			break;
		   }
	  
	  }
	  
	}
	
	// With no matching grill, gameManager sends the item back to its starting spot.
	if(!isPlaced)
	{
	  gameManager.placeItemOnOriginalPlcaeGM(dropedItem);
	}
	
 }

 public void ItemHasBeenCookedGrM(GameObject cookedItem)
 {
   gameManager.ItemHasBeenCookedGM(cookedItem);	
   
 }
 
 public void doChangesOnGrillGrM(GameObject itemForPlaceOnPlate)
  {
	int length = grills.Length;
	// Because of the break, only the first grill whose item is on the grill and allowed to change
	// is reset.
	for(int i = 0; i < length; i++)
	{
	  if(grills[i].GetComponent<Grill>().itemOnGrillForCook != null)
	  {
		if(grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isItemOnGrill && grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().canDoChangesOnStove)
		{
			grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isItemOnGrill = false;
			grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isPlacedOnPlate = false;
			// While cookFlag is set, slot 1 of the coroutine list for the item's type is stopped.
			// Steak slot 0 is stopped separately when isSteakCooking is set, and slot 3 or 4
			// according to which steak glow is active.
			if(grills[i].GetComponent<Grill>().cookFlag)
			{
				if(grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
				{
				  StopCoroutine(grills[i].GetComponent<Grill>().steakCoroutines[1]);
				}
				else if(grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isVegetable)
				{
				  StopCoroutine(grills[i].GetComponent<Grill>().vegeCoroutines[1]);
				}
				else if(grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isBBQ)
				{
				   StopCoroutine(grills[i].GetComponent<Grill>().espetadaCoroutines[1]);
				}
				
				
			}
			
			// Resets occupancy and the animation counters so the grill can take a new item.
			grills[i].GetComponent<Grill>().cookFlag = false;
			grills[i].GetComponent<Grill>().isFilled = false;
			grills[i].GetComponent<Grill>().animationimageCounter = 0;
			grills[i].GetComponent<Grill>().animationCounter = 0;
			
			// Espetada grills hide their own Image once emptied.
			if(grills[i].GetComponent<Grill>().espetadaGrill)
			{
			  grills[i].GetComponent<Image>().enabled = false;
			}
			
			if(grills[i].GetComponent<Grill>().isSteakCooking)
			{
			   StopCoroutine(grills[i].GetComponent<Grill>().steakCoroutines[0]); 
			}
			
			grills[i].GetComponent<Grill>().isSteakCooking = false;

			if(grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
			{
			 // For steaks, child 3 under the grill's child 0 is hidden as well.
			 grills[i].transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
			 
			 if(grills[i].GetComponent<Grill>().glowImageSteak[0])
			 {
				StopCoroutine(grills[i].GetComponent<Grill>().steakCoroutines[3]);
			 }
			 else if(grills[i].GetComponent<Grill>().glowImageSteak[1])
			 {
			    StopCoroutine(grills[i].GetComponent<Grill>().steakCoroutines[4]);
			 }
			 
			}
			
			break;
			
		}
	  }
	}
  }
  
 /// <summary>
 /// Sets isAutoTrash and at once trashes any item already burned; grills with no item are skipped.
 /// </summary>
 public void autoTrashOn()
 {
   int length = grills.Length;
   isAutoTrash =true;
   for(int i = 0; i < length; i++)
   {
	 if(grills[i].GetComponent<Grill>().itemOnGrillForCook != null)
	 {
	   if(grills[i].GetComponent<Grill>().itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned)
	   {
		grills[i].GetComponent<Grill>().doAutoTrashIfOn();
	   }
	 }
   } 
  
 }

 /// <summary>
 /// These four only forward the grill's cook and burn start events to gameManager.
 /// </summary>
 public void startCookVegiTot()
 {
   gameManager.startCookVegiTotGM();
 }
 
 public void startCookSteakTot()
 {
   gameManager.startCookSteakTot();
 }
 
 public void startBurnVegiTot()
 {
   gameManager.startBurnVegiTotGM();
 }
 
 public void startBurnSteakTot()
 {
   gameManager.startBurnSteakTotGM();
 }

void Update () {}
}
