/*
 * Links dragged items and gameManager. Drops are passed up to gameManager, and its decisions come
 * back as calls on the item's own ItemDrag (return home, allow moving, trash) or on the bowl.
 */
using UnityEngine;

public class TableManager : MonoBehaviour {
 public GameManager gameManager;
 public GameObject bowl;
 // Use this for initialization
 void Start ()
 {}
 public void itemHasBeenDroped(GameObject dropedItem)
 {
  gameManager.actionAgainstItemHasBeenDropedGM(dropedItem);
 }
 public void placeItemOnOriginalPlaceTM(GameObject dropedItem)
 {
   dropedItem.GetComponent<ItemDrag>().placeItemOnOriginalPlace(dropedItem);  
 }

 public void ItemHasBeenCookedTM(GameObject cookedItem)
 {
   // Cooked items and cold drink glasses become draggable only through itemCanMove.
   cookedItem.GetComponent<ItemDrag>().itemCanMove();
 }
 
 public void trashItemTM(GameObject trashedItem)
 {
   trashedItem.GetComponent<ItemDrag>().trashItem(trashedItem);
 }  
 
 public void ricePlacedShowRiceBowlTM()
 {
  bowl.GetComponent<Bowl>().ricePlacedShowRiceBowl();
 }
 
 public void PickItemFromColdDrinkTM(GameObject glassOfColdDrink)
 {
   glassOfColdDrink.GetComponent<ItemDrag>().itemCanMove();
 }
	// Update is called once per frame
	void Update () {}
}
