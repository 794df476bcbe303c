/*
 * Matches a dropped item against the customer orders and loads new orders into the slots.
 * itemForServeOrderOM checks only orders whose trigger reports an item inside them. Plates are
 * matched by ingredient lists, and drinks and fries by object name. A match tells the order, asks
 * FFGameManager to restock, destroys the item and sets setTriggerOfGameManager to 2, while a miss
 * leaves it at 3. Order endings from OrderFF are passed on to FFGameManager.
 */
using UnityEngine;
using LitJson;

public class OrderManagerFF : MonoBehaviour {

	//calling Other Scripts
	public FFGameManager ffGameManager;




	public GameObject[] orders;

	/// <summary>
	/// The next character number to show, cycling from 0 to 4 in loadOrderOM.
	/// </summary>
	private int numberForAppearanceOfCutomers;

	// Use this for initialization
	void Start () {
	
	}

	//Main Function to control the Functions
	public void itemForServeOrderOM(GameObject dropedItemForServeOrder){

		int numberOfOrders = orders.Length;

		for (int orderCounter = 0; orderCounter < numberOfOrders; orderCounter++) {

			int serveCounter = 0;

			if (orders [orderCounter].GetComponent<OrderTriggerFF> ().isEnterOtherItem) {

				if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF> ().isPlate) {

					if (dropedItemForServeOrder.GetComponent<PlateFF> ().isHotDogPlate) {

						if (orders [orderCounter].GetComponent<OrderFF> ().hotDogDataInfo.Count > 0) {
							// Counts the plate's filled slots, meaning those that do not hold the
							// placeholder name.
							int doCountIfBlank = 0;
							for (int counter = 0; counter < dropedItemForServeOrder.GetComponent<PlateFF> ().placedItems.Length; counter++) {
								if (dropedItemForServeOrder.GetComponent<PlateFF> ().hotDogInformations [counter] != "hot Dog Item") {
									doCountIfBlank++;
								}
							}

							for (int counter = 0; counter < dropedItemForServeOrder.GetComponent<PlateFF> ().placedItems.Length; counter++) {


								if (dropedItemForServeOrder.GetComponent<PlateFF> ().hotDogInformations [counter] != "hot Dog Item") {
									//actual Check works when order becomes Empty Orders(serveCounter) is increment
									if (orders [orderCounter].GetComponent<OrderFF> ().hotDogDataInfo.Contains (dropedItemForServeOrder.GetComponent<PlateFF> ().hotDogInformations [counter])) {
										serveCounter++;
										// The plate is served only when every filled slot is found
										// in the order and their number equals the order's list
										// count. A plate with 2 filled slots serves on the second
										// match against a 2-ingredient order, but never against a
										// 3-ingredient order.
										if (serveCounter == doCountIfBlank && serveCounter == orders [orderCounter].GetComponent<OrderFF> ().hotDogDataInfo.Count) {
											orders [orderCounter].GetComponent<OrderFF> ().hotDogRecievedRemoveIt ();
										
											ffGameManager.doChangesOnPlateGM(int.Parse(dropedItemForServeOrder.tag));

											Destroy (dropedItemForServeOrder);

											orders [orderCounter].GetComponent<OrderTriggerFF> ().isEnterOtherItem = false;

											ffGameManager.setTriggerOfGameManager = 2;

											// Served: no other order is checked, and the trigger stays 2.
											return;
										}
									} else {

										// A plate ingredient that the order lacks ends the check
										// of this order; the code after the branch then sets 3 and
										// the next order is tried.
										ffGameManager.setTriggerOfGameManager = 3;

										break;
									}
								}

							}
						} else {

							// This break leaves the whole order loop, so an order that wants no
							// hot dog stops the search at that order.
							ffGameManager.setTriggerOfGameManager = 3;

							break;
						}
					} else if (dropedItemForServeOrder.GetComponent<PlateFF> ().isBurgerPlate) {

						if (orders [orderCounter].GetComponent<OrderFF> ().burgerDataInfo.Count > 0) {
							int doCountIfBlank = 0;
							for (int counter = 0; counter < dropedItemForServeOrder.GetComponent<PlateFF> ().placedItems.Length; counter++) {
								if (dropedItemForServeOrder.GetComponent<PlateFF> ().burgerInformations [counter] != "Burger Item") {
									doCountIfBlank++;
								}
							}
							for (int counter = 0; counter < dropedItemForServeOrder.GetComponent<PlateFF> ().placedItems.Length; counter++) {

								if (dropedItemForServeOrder.GetComponent<PlateFF> ().burgerInformations [counter] != "Burger Item") {
									
									if (orders [orderCounter].GetComponent<OrderFF> ().burgerDataInfo.Contains (dropedItemForServeOrder.GetComponent<PlateFF> ().burgerInformations [counter])) {
										serveCounter++;
										if (serveCounter == doCountIfBlank && serveCounter == orders [orderCounter].GetComponent<OrderFF> ().burgerDataInfo.Count) {
											orders [orderCounter].GetComponent<OrderFF> ().burgerRecievedRemoveit ();
								
											ffGameManager.doChangesOnPlateGM(int.Parse(dropedItemForServeOrder.tag));

											Destroy (dropedItemForServeOrder);

											orders [orderCounter].GetComponent<OrderTriggerFF> ().isEnterOtherItem = false;

											ffGameManager.setTriggerOfGameManager = 2;
											return;
										}
									} else {

										ffGameManager.setTriggerOfGameManager = 3;

										break;
									}
								}

							}
						} else {

							ffGameManager.setTriggerOfGameManager = 3;

							break;
						}
					}
				} else if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF> ().isColdDrink) {
					// Component.name is the GameObject's name, and it must equal the drink name
					// taken from the order JSON.
					if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF> ().name == orders [orderCounter].GetComponent<OrderFF> ().coldDrink) {
						orders [orderCounter].GetComponent<OrderFF> ().drinkRecievedRemoveIt ();
						ffGameManager.placeGlassForRefillGM(int.Parse(dropedItemForServeOrder.tag));
						Destroy (dropedItemForServeOrder);
						orders [orderCounter].GetComponent<OrderTriggerFF> ().isEnterOtherItem = false;

						ffGameManager.setTriggerOfGameManager = 2;

						// This break ends the order loop and skips the trailing assignment, so the
						// trigger stays 2.
						break;
					}
				} else if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF> ().isFries) {

					// A miss here falls through to the trailing assignment, and then the next
					// order is tried.
					if (dropedItemForServeOrder.GetComponent<ItemSpecificationsFF> ().name == orders [orderCounter].GetComponent<OrderFF> ().fries) {
						orders [orderCounter].GetComponent<OrderFF> ().friesRecievedRemoveIt ();
						ffGameManager.placeFriesForRefillGM(int.Parse(dropedItemForServeOrder.tag));
						Destroy (dropedItemForServeOrder);

						orders [orderCounter].GetComponent<OrderTriggerFF> ().isEnterOtherItem = false;

						ffGameManager.setTriggerOfGameManager = 2;

						break;
					}
				}
			
			}

			// Runs after every order that did not end the loop or the call, so the last result seen
			// is a rejection.
			ffGameManager.setTriggerOfGameManager = 3;

		}

	}


	/// <summary>
	/// terminateOrder leaves open any order that still has a pending cake and has not timed out.
	/// </summary>
	public void termiateOrdersTomeOutOM(){

		int numberOfOrders = orders.Length;

		for (int counter = 0; counter < numberOfOrders; counter++) {
			orders [counter].GetComponent<OrderFF> ().terminateOrder ();
		}
	}


	/// <summary>
	/// Both methods pass the slot number and OrderFF's info array on unchanged.
	/// </summary>
	public void orderTerMinatedOM(int orderNumber, int[] reqiredInfo){
		//calling the Game Manager here
		ffGameManager.orderTerMinatedGM(orderNumber,reqiredInfo);
	}


	public void orderHasBeenTerMinatedDueToTimeOutOM(int orderNumber, int[] reqiredInfo){
		//calling the Game Manager here
		ffGameManager.orderTerminatedTimeOutGM(orderNumber,reqiredInfo);
	}



	public void loadOrderOM(JsonData orderArray, int orderNumber){

		// Character numbers cycle from 0 to 4: after 4 the counter reaches 5, and the next call
		// resets it to 0, giving the sequence 0, 1, 2, 3, 4, 0.
		orders [orderNumber].GetComponent<OrderFF> ().customerNumber = numberForAppearanceOfCutomers;
		if (numberForAppearanceOfCutomers > 4) {
			numberForAppearanceOfCutomers=0;
			orders [orderNumber].GetComponent<OrderFF> ().customerNumber = numberForAppearanceOfCutomers;
		}
		ffGameManager.updateCutomerIconGM (numberForAppearanceOfCutomers);
		orders [orderNumber].SetActive (true);
		// assignOrder uses this number to load a sprite named by it, and later the angry sprite at
		// that index.
		orders [orderNumber].GetComponent<OrderFF> ().assignOrder (orderArray, numberForAppearanceOfCutomers);
		numberForAppearanceOfCutomers++;
	}
	private void CoustmorCameAfterDelay(){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
