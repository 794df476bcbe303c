using UnityEngine;
/// <summary>
/// Tutorial hand of the kitchen: from the first plate tap it loops between the plate and the burger
/// bun while Constants.tappedOnBurger is 0, and hides once the first bun tap has set it.
/// </summary>
public class TotrialFF : MonoBehaviour {

	public GameObject hand;
	public GameObject platePosition;
	public GameObject burgerPosition;
	public GameObject dumy;
	// Use this for initialization
	void Start () {
		
	}
	public void tappedOnPlateStartTotOfBurger()
	{
		// Each call re-reads the flag, so the loop stops on the next half cycle after the bun tap.
		if (PlayerPrefs.GetInt (Constants.tappedOnBurger, 0) == 0) {
			hand.SetActive(true);
			LeanTween.move(hand, platePosition.transform.position, 0.8f);
			// Scaling dumy to its own size is only a 0.8 s timer for the hand's move.
			LeanTween.scale(dumy, new Vector3(1f,1f,1f), 0.8f).setOnComplete(moveToBurger);
		} 
		else {
			hand.SetActive(false);
		}
	}
	public void moveToBurger()
	{
		if (PlayerPrefs.GetInt (Constants.tappedOnBurger, 0) == 0) {
			LeanTween.move(hand, burgerPosition.transform.position, 0.8f);
			LeanTween.scale(dumy, new Vector3(1f,1f,1f), 0.8f).setOnComplete(tappedOnPlateStartTotOfBurger);
		} 
		else {
			hand.SetActive(false);
		}
	}
}
