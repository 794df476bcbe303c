/*
 * Guides first-time players with a pointing hand that moves between kitchen positions until a
 * PlayerPrefs flag for the current step becomes non-zero. Each step is a pair of methods that call
 * each other: one sends the hand to a start point and the other to a target. A 0.8-second scale
 * tween on dumy serves only as a timer, and its completion callback calls the partner method. The
 * plate, steak and vegetable steps are chained, so a finished step falls through to the next one;
 * the other steps hide the hand when done.
 */
using UnityEngine;
using UnityEngine.UI;
public class Totorial : MonoBehaviour {

public 	GameManager gameManager;
	public GameObject steakPosition;
	public GameObject vegiPosition;
	public GameObject trashPosition;
	public GameObject hand;
	public GameObject vegiGrill;
	public GameObject steakGrill;
	public GameObject orderPosition;
	public GameObject platePosition;
	public GameObject bowlPosition;
	public GameObject espetadaGrill;
	public Sprite handImage1;
	public Sprite handImage2;
	public GameObject dumy;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Calling a step's entry method again while its loop is running starts a second, parallel
	/// callback chain.
	/// </summary>
	public void platePlaceTot()
	{
		// The flag is read again on every 0.8-second leg, so setting it elsewhere stops the loop
		// within one leg.
		if (PlayerPrefs.GetInt (Constants.platePlaceTotrial, 0) == 0) {
			hand.SetActive(true);
			// The hand move and the dumy timer both last 0.8 seconds, so the hand reaches its
			// target just as the next leg starts.
			LeanTween.move(hand,platePosition.transform.position , 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(moveToPlateOrder);
		} 
		else {

			// The plate step is already done, so control goes on to the steak step, which in turn
			// falls through to the vegetable step.
			steakGrillTot ();

		}
	}
	public void moveToPlateOrder()
	{
		if (PlayerPrefs.GetInt (Constants.platePlaceTotrial, 0) == 0) {
			LeanTween.move(hand, orderPosition.transform.position, 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(platePlaceTot);
		} 
		else {
			
			steakGrillTot ();
			
		}
	}

	public void steakGrillTot()
	{
		if (PlayerPrefs.GetInt (Constants.steakTotrial, 0) == 0) {
			hand.SetActive(true);
			LeanTween.move(hand,steakGrill.transform.position , 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(moveToSteakGrill);
		} 
		else {

			vegiGrillTot ();

		}
	}
	public void moveToSteakGrill()
	{
		if (PlayerPrefs.GetInt (Constants.steakTotrial, 0) == 0) {
		LeanTween.move(hand, steakPosition.transform.position, 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(steakGrillTot);
		} 
		else {
			
			vegiGrillTot ();
			
		}
	}

	public void vegiGrillTot()
	{
		if (PlayerPrefs.GetInt (Constants.vegiTotrial, 0) == 0) { 
			hand.SetActive(true);
			LeanTween.move(hand,vegiGrill.transform.position , 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(moveToVegiGrill);
		}
		else
		{
			// This is the end of the chain: once all three flags are set, the hand is hidden.
			hand.SetActive(false);
		}
	}
	public void moveToVegiGrill()
	{
		if (PlayerPrefs.GetInt (Constants.vegiTotrial, 0) == 0) { 
			LeanTween.move(hand, vegiPosition.transform.position, 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(vegiGrillTot);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	/// <summary>
	/// The cooking steps loop between a grill and the order position; when finished they only hide
	/// the hand and do not chain further.
	/// </summary>
	public void startCookVegiTot()
	{
		if (PlayerPrefs.GetInt (Constants.vegiCookTotrial, 0) == 0) {
			hand.SetActive(true);
			LeanTween.move(hand,vegiGrill.transform.position , 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(moveToOrder);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void moveToOrder()
	{
		if (PlayerPrefs.GetInt (Constants.vegiCookTotrial, 0) == 0) {
			LeanTween.move(hand, orderPosition.transform.position, 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(startCookVegiTot);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void startCookSteakTot()
	{
		if (PlayerPrefs.GetInt (Constants.steakCookTotrial, 0) == 0) {
			hand.SetActive(true);
			LeanTween.move(hand,steakGrill.transform.position , 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(moveSteakToOrder);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void moveSteakToOrder()
	{
		if (PlayerPrefs.GetInt (Constants.steakCookTotrial, 0) == 0) {
			LeanTween.move(hand, orderPosition.transform.position, 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(startCookSteakTot);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void startTrashSteakTot()
	{
		// Trash.trashItem sets this flag when a steak is binned, which ends this loop.
		if (PlayerPrefs.GetInt (Constants.steakBurnTotrial, 0) == 0) {
			hand.SetActive(true);
			LeanTween.move(hand,steakGrill.transform.position , 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(moveSteakToTrash);
		} 
		else {
			hand.SetActive(false);
		}
	}
	public void moveSteakToTrash()
	{
		if (PlayerPrefs.GetInt (Constants.steakBurnTotrial, 0) == 0) {
			LeanTween.move(hand, trashPosition.transform.position, 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(startTrashSteakTot);
		} 
		else {
			hand.SetActive(false);
		}
	}
	public void startTrashVegiTot()
	{
		if (PlayerPrefs.GetInt (Constants.vegiBurnTotrial, 0) == 0) {
			hand.SetActive(true);
			LeanTween.move(hand,vegiGrill.transform.position , 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(moveVegiToTrash);
		} else {
			hand.SetActive(false);
		}
	}
	public void moveVegiToTrash()
	{
		if (PlayerPrefs.GetInt (Constants.vegiBurnTotrial, 0) == 0) {
			LeanTween.move(hand, trashPosition.transform.position, 0.8f);
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(startTrashVegiTot);
		} else {
			hand.SetActive(false);
		}
	}

	/// <summary>
	/// The bowl step does not move back and forth: the hand goes to the bowl and switches between
	/// handImage1 and handImage2 every 0.8 seconds to mimic tapping.
	/// </summary>
	public void startTotorialOfBowl()
	{
		// This move is issued before the flag check, so it runs even when the step is finished and
		// the hand is then hidden.
		LeanTween.move(hand, bowlPosition.transform.position, 0.8f);

		if (PlayerPrefs.GetInt (Constants.riceFillTotrial, 0) == 0) {
			hand.SetActive(true);
			hand.GetComponent<Image> ().sprite = handImage1;
						LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(TotorialOfBowlHandImageChange);
		} else {
			hand.SetActive(false);
		}
		
		
	}
	public void TotorialOfBowlHandImageChange()
	{
		
		if (PlayerPrefs.GetInt (Constants.riceFillTotrial, 0) == 0) {
			hand.SetActive(true);
			hand.GetComponent<Image> ().sprite = handImage2;
						LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(startTotorialOfBowl);
		} else {
			hand.SetActive(false);
		}
		
	}
	/// <summary>
	/// Uses the same tap animation as the bowl step, aimed at the espetada grill; the debug lines
	/// log each entry and the flag's value on every cycle.
	/// </summary>
	public void tapOnEspitadeGrill()
	{
		
		LeanTween.move(hand, espetadaGrill.transform.position, 0.8f);
		Debug.Log("in totorial");
		if (PlayerPrefs.GetInt (Constants.tapOnEspetadaTotrial, 0) == 0) {
			Debug.Log("in totorial");
			hand.SetActive(true);
			hand.GetComponent<Image> ().sprite = handImage1;
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(tapOnEspitadeGrill2);
		} else {
			hand.SetActive(false);
		}
		Debug.Log(PlayerPrefs.GetInt (Constants.tapOnEspetadaTotrial, 0));
		
	}
	public void tapOnEspitadeGrill2()
	{
		if (PlayerPrefs.GetInt (Constants.tapOnEspetadaTotrial, 0) == 0) {
			hand.SetActive(true);
			hand.GetComponent<Image> ().sprite = handImage2;
			LeanTween.scale(dumy,new Vector3(1f,1f,1f),0.8f).setOnComplete(tapOnEspitadeGrill);
		} else {
			hand.SetActive(false);
		}
		
	}
}
