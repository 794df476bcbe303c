using UnityEngine;

/// <summary>
/// A plate put down on a counter slot. Each entry of placedItems is one position: 0 the bun, 1 the
/// meat, 2 onwards the vegetables and ketchup. The information arrays are as long as placedItems;
/// a free position holds "Burger Item" / "hot Dog Item", a filled one the ItemSpecificationsFF name
/// of what lies there. OrderManagerFF compares them with the order.
/// </summary>
public class PlateFF : MonoBehaviour {

	public bool isHotDogPlate;
	public bool isBurgerPlate;

	// The child images, one per position.
	public GameObject[] placedItems;

	public string[] burgerInformations;
	public string[] hotDogInformations;

	// Set while meat, a vegetable or ketchup is dragged over this plate; PlateManagerFF reads it on
	// the drop.
	public bool isEnterOtherItem;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Only items that can lie on a plate mark it; orders, the bin and other plates pass over it
	/// too, and colliders without ItemSpecificationsFF are ignored.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D other){
		ItemSpecificationsFF otherItem = other.GetComponent<ItemSpecificationsFF> ();
		if (otherItem != null) {
			if (otherItem.isPatty || otherItem.isSausage || otherItem.isVegitable || otherItem.isKatchup) {
				isEnterOtherItem = true;
			}
		}
	}

	/// <summary>
	/// Leaving clears the flag so that a later drop elsewhere does not land on this plate.
	/// </summary>
	public void OnTriggerExit2D(Collider2D other){
		ItemSpecificationsFF otherItem = other.GetComponent<ItemSpecificationsFF> ();
		if (otherItem != null) {
			if (otherItem.isPatty || otherItem.isSausage || otherItem.isVegitable || otherItem.isKatchup) {
				isEnterOtherItem = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
