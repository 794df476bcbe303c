/*
 * Relays dispenser events. A filled glass is passed to FFGameManager, and a request by index
 * restarts filling on the matching entry of coldDrinks.
 */
using UnityEngine;

public class ColdDrinkManagerFF : MonoBehaviour {
	public FFGameManager ffGameManager;
	public GameObject[ ] coldDrinks;
	public GameObject[ ] glassPlaces;
	void Start () {

	}

	public void glassHasBeenFilled(GameObject glass){

		ffGameManager.PickItemFromColdDrinkGM (glass.GetComponent<ColdDrinkFF> ().glassToBeFilled);
		
	}

	public void glassHasBeenPlacedCDM(int glassNumber){
		
	}
	public void placeOtherGlassForFilledCDM(int glassNumber){
		
		// glassNumber must be a valid index into coldDrinks.
		coldDrinks [glassNumber].GetComponent<ColdDrinkFF> ().fillOtherGlass ();
	}

	void Update () {
	}
}
