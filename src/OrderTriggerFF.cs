/*
 * Tracks whether a plate, drink or fries item is over this order's trigger, for OrderManagerFF to
 * check; objects named "cake plate" are ignored.
 */
using UnityEngine;

public class OrderTriggerFF : MonoBehaviour {

	public bool isEnterOtherItem;

	// Use this for initialization
	void Start () {

	}

	public void OnTriggerEnter2D(Collider2D other){
		if (other.transform.name != "cake plate") {
			
		
		// Any other collider that enters must carry ItemSpecificationsFF, or GetComponent returns
		// null and this line throws.
		if (other.GetComponent<ItemSpecificationsFF> ().isPlate || other.GetComponent<ItemSpecificationsFF> ().isColdDrink || other.GetComponent<ItemSpecificationsFF> ().isFries) {
			isEnterOtherItem = true;
		}
		}
	}
	public void OnTriggerExit2D(Collider2D other){
		if (other.transform.name != "cake plate") {


			if (other.GetComponent<ItemSpecificationsFF> ().isPlate || other.GetComponent<ItemSpecificationsFF> ().isColdDrink || other.GetComponent<ItemSpecificationsFF> ().isFries) {
			
				isEnterOtherItem = false;

			}
		
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
