/*
 * Runs one customer's order slot. assignOrder loads the customer sprite, reads Timer, Reward and
 * the Order Array from JSON and starts a countdown coroutine, and showOrder then fills the burger,
 * hot-dog, fries and drink panels and may add a cake. Each received-item method adds 10 to the
 * earned amount and counts one served entry. When every entry is served or the timer reaches zero,
 * terminateOrder hides everything and plays the close animation.
 * requiredInfoTosendBackForCalculation carries the start time, remaining time and earnings back
 * through OrderManagerFF to the game manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;


public class OrderFF : MonoBehaviour {

	/// <summary>
	/// Finds the first OrderFF in the scene on first use and caches it; with several order slots,
	/// only one of them is returned.
	/// </summary>
	public static OrderFF Instance{
		get {
			if(instance==null)
			{
				instance=FindObjectOfType<OrderFF>();
			}
			return instance;
		}

	}
	private static OrderFF instance;

	public OrderManagerFF orderManagerFF;

	/// <summary>
	/// These lists hold the ingredient names still wanted for the burger and the hot dog;
	/// OrderManagerFF compares plate contents against them and they are emptied on a serve.
	/// </summary>
	public List<string> burgerDataInfo = new List<string>();
	public List<string> hotDogDataInfo = new List<string>();

	public JsonData dataForLoad;

	public int customerNumber;

	public int orderLength;
	public int reward;
	public int timeOfOrder;

	public bool isPlateOrder;
	public int totalAmount;
	public string fries;
	public string coldDrink;

	public bool isTimeOut;

	/// <summary>
	/// Must be assigned with at least three slots: slot 0 is the starting time, slot 1 the seconds
	/// left and slot 2 the amount earned.
	/// </summary>
	public int[] requiredInfoTosendBackForCalculation;

	public AudioClip orderAppearSound;

	public AudioClip[] maleVoiceOversHappy ;
	public AudioClip[] maleVoiceOversAngry ;
	public AudioClip[] maleVoiceOversWait ;
	public AudioClip[] femaleVoiceOversHappy ;
	public AudioClip[] femaleVoiceOversAngry ;
	public AudioClip[] femaleVoiceOversWait ;
	public AudioClip plateDisappear ;

	public AudioSource orderAppearSource;

	public bool isSoundOn;

	public int counterOfAmount;
	/// <summary>
	/// Kept so that terminateOrder can stop this order's countdown.
	/// </summary>
	public Coroutine orderCoroutines;

	public int orderCompleteCount;

	public int cakeCounter;

	public bool isCakeActive;

	private int characterAppearNumber;

	//added For shaking Purpose
	public Sprite[] characterAngrySprite;
	// Use this for initialization
	void Start () {
		int gettingSound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (gettingSound == 1) {
			isSoundOn = true;

		} else {
			isSoundOn = false;

		}

	}

	public void assignOrder(JsonData orderArray, int charaterNumber){
		counterOfAmount = 0;
		isTimeOut = false;
		totalAmount = 0;
		this.transform.GetComponent<Image> ().sprite = Resources.Load<Sprite> (charaterNumber.ToString ());
		characterAppearNumber = charaterNumber;
		this.transform.GetComponent<Image> ().SetNativeSize ();
		//set timeOfOrder and set the reward too
		timeOfOrder = (int)orderArray ["Timer"];
		reward = (int)orderArray ["Reward"];
		orderLength = orderArray ["Order Array"].Count;


		dataForLoad = orderArray;

		Animator anim = this.transform.GetComponent<Animator> ();
		anim.SetBool ("Open", true);
		anim.SetBool ("Close", false);
		orderCoroutines=StartCoroutine (runTimerOfOrder (timeOfOrder));
		if (isSoundOn) {
			orderAppearSource.PlayOneShot (orderAppearSound, 1.0f);
		
		}

	}

	public void CakeServed(){

		isCakeActive = false;
		this.transform.GetChild(0).GetChild(1).gameObject.SetActive (false);
	}

	public void showOrder (){

		// Random.Range with ints excludes the upper bound, so it returns 0 to 9, and 3 or 7 gives
		// a cake 2 times in 10.
		cakeCounter = Random.Range (0, 10);
		if (cakeCounter == 3 || cakeCounter == 7) {
			isCakeActive = true;
			this.transform.GetChild (0).GetChild (1).gameObject.SetActive (true);
			this.transform.GetChild (0).GetChild (1).gameObject.GetComponent<Image> ().enabled = true;
		}
		// Child 0 holds the timer fill image (its child 0) and the cake (its child 1); children 1
		// to 4 are the burger, hot-dog, fries and drink panels.
		this.transform.GetChild (0).gameObject.SetActive (true);
		this.transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
		this.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = true;
		for (int counter = 0; counter < orderLength; counter++) {
			
			if (dataForLoad ["Order Array"] [counter] ["Type"].ToString () == "burger") {
				this.transform.GetChild (1).gameObject.SetActive (true);
				// Position 0 of each entry is skipped, and each later field becomes an ingredient
				// in slot counter2-1. For example, an entry with Type and two ingredients has
				// Count 3 and fills slots 0 and 1.
				for (int counter2 = 1; counter2 < dataForLoad ["Order Array"] [counter].Count; counter2++) {
					burgerDataInfo.Add ((string)dataForLoad ["Order Array"] [counter] [counter2]);
					this.transform.GetChild (1).GetChild (counter2 - 1).GetComponent<OrderDataFF> ().itemName = burgerDataInfo [counter2 - 1];
					this.transform.GetChild (1).GetChild (counter2 - 1).gameObject.SetActive (true);
					this.transform.GetChild (1).GetChild (counter2 - 1).GetComponent<Image> ().enabled = true;
					this.transform.GetChild (1).GetChild (counter2 - 1).GetComponent<Image> ().sprite = Resources.Load<Sprite> (burgerDataInfo [counter2 - 1]);
					this.transform.GetChild (1).GetChild (counter2 - 1).GetComponent<Image> ().SetNativeSize ();

				}
			}
			if (dataForLoad ["Order Array"] [counter] ["Type"].ToString () == "hotDog") {
				this.transform.GetChild (2).gameObject.SetActive (true);
				for (int counter2 = 1; counter2 < dataForLoad ["Order Array"] [counter].Count; counter2++) {
					hotDogDataInfo.Add ((string)dataForLoad ["Order Array"] [counter] [counter2]);
					this.transform.GetChild (2).GetChild (counter2 - 1).GetComponent<OrderDataFF> ().itemName = hotDogDataInfo [counter2 - 1];
					this.transform.GetChild (2).GetChild (counter2 - 1).gameObject.SetActive( true);
					this.transform.GetChild (2).GetChild (counter2 - 1).GetComponent<Image> ().enabled = true;
					this.transform.GetChild (2).GetChild (counter2 - 1).GetComponent<Image> ().sprite = Resources.Load<Sprite> (hotDogDataInfo [counter2 - 1]);
					this.transform.GetChild (2).GetChild (counter2 - 1).GetComponent<Image> ().SetNativeSize ();
				}
			}
			if (dataForLoad ["Order Array"] [counter] ["Type"].ToString () == "fries") {
				fries = (string)dataForLoad ["Order Array"] [counter] ["Image name"];
				this.transform.GetChild (3).gameObject.SetActive (true);
				this.transform.GetChild (3).GetChild (0).GetComponent<OrderDataFF> ().itemName = fries;
				this.transform.GetChild (3).GetChild(0).gameObject.SetActive (true);
				this.transform.GetChild (3).GetChild(0).GetComponent<Image> ().enabled = true;
				this.transform.GetChild (3).GetChild (0).GetComponent<Image> ().sprite = Resources.Load<Sprite> (fries);
			}
			if (dataForLoad ["Order Array"] [counter] ["Type"].ToString () == "coldDrink") {
				coldDrink = (string)dataForLoad ["Order Array"] [counter] ["Image name"];
				this.transform.GetChild (4).gameObject.SetActive (true);
				this.transform.GetChild (4).GetChild (0).GetComponent<OrderDataFF> ().itemName = coldDrink;
				this.transform.GetChild (4).GetChild(0).gameObject.SetActive (true);
				this.transform.GetChild (4).GetChild(0).GetComponent<Image> ().enabled = true;
				this.transform.GetChild (4).GetChild (0).GetComponent<Image> ().sprite = Resources.Load<Sprite> (coldDrink);
				this.transform.GetChild (4).GetChild (0).GetComponent<Image> ().SetNativeSize ();
			}
		}




	}

	public void terminateOrder(){

		// While a cake is still pending, nothing happens here unless the timer has expired.
		// Serving every listed item therefore does not close an order that still shows a cake;
		// only a later call after CakeServed, or the timeout, closes it.
		if (!isCakeActive || isTimeOut) {
			requiredInfoTosendBackForCalculation [2] = counterOfAmount;
			
			StopCoroutine (orderCoroutines);
			// The served count is reset here and counterOfAmount is reset in assignOrder, so the
			// slot is ready for its next customer.
			orderCompleteCount = 0;
			doOffAllThings ();
			Animator anim = this.transform.GetComponent<Animator> ();
			if (!isTimeOut) {
				runHappyVoiceOvers ();
			} else {
				runAngryVoiceOvers ();
			}
			anim.SetBool ("Open", false);
			anim.SetBool ("Close", true);
		}


	}

	public void orderTerminatedLoadOrderOrder(){

		// Reports through OrderManagerFF, using this slot's tag parsed as an integer as the order
		// number; timed-out orders take a separate path.
		if (!isTimeOut) {
			orderManagerFF.orderTerMinatedOM (int.Parse (this.transform.tag), requiredInfoTosendBackForCalculation);
		}else{
			orderManagerFF.orderHasBeenTerMinatedDueToTimeOutOM (int.Parse (this.transform.tag), requiredInfoTosendBackForCalculation);
		}
	}


	public void doOffAllThings(){
		// Only children that have children of their own are deactivated, and each grandchild must
		// carry an Image.
		for (int counter = 0; counter < this.transform.childCount; counter++) {
			for (int counter2 = 0; counter2 < this.transform.GetChild(counter).childCount; counter2++) {
				this.transform.GetChild (counter).gameObject.SetActive (false);
				this.transform.GetChild (counter).GetChild (counter2).gameObject.SetActive (false);
				this.transform.GetChild (counter).GetChild (counter2).GetComponent<Image> ().enabled = false;
			}
		}
		print ("Done");	
		burgerDataInfo.Clear ();
		hotDogDataInfo.Clear ();
		// The next customer in this place may want no fries or drink.
		fries = string.Empty;
		coldDrink = string.Empty;
	}

	public void runWaitVoiceExpression(){
		


	}
	public void runHappyVoiceOvers(){

	}
	public void runAngryVoiceOvers(){


	}

	public void drinkRecievedRemoveIt(){
		// Every served entry is worth 10, whatever its type.
		counterOfAmount+=10;
		orderCompleteCount++;
		coldDrink = string.Empty;
		this.transform.GetChild (4).gameObject.SetActive (false);
		checkIfOrderCompleted ();
	}

	public void friesRecievedRemoveIt(){
		counterOfAmount+=10;
		orderCompleteCount++;
		fries = string.Empty;
		this.transform.GetChild (3).gameObject.SetActive (false);
		checkIfOrderCompleted ();
	}

	public void hotDogRecievedRemoveIt(){
		orderCompleteCount++;
		counterOfAmount+=10;
		hotDogDataInfo.Clear ();
		this.transform.GetChild (2).gameObject.SetActive (false);
		checkIfOrderCompleted ();
	}

	public void burgerRecievedRemoveit(){
		orderCompleteCount++;
		counterOfAmount+=10;
		burgerDataInfo.Clear();
		this.transform.GetChild (1).gameObject.SetActive (false);
		checkIfOrderCompleted ();
	}

	public void checkIfOrderCompleted(){
		if (isSoundOn) {
			orderAppearSource.PlayOneShot (plateDisappear, 1.0f);

		}
		// Completion counts JSON entries, not ingredients: an order of a burger and fries needs
		// two serves, however many ingredients the burger has.
		if (orderCompleteCount == dataForLoad ["Order Array"].Count) {

			terminateOrder ();
		}
	}

	IEnumerator runTimerOfOrder(int time){

		// Integer Range excludes 20, so the wait cue fires whenever the remaining seconds are a
		// multiple of a value from 10 to 19, and also at 0.
		int random = Random.Range (10, 20);
		requiredInfoTosendBackForCalculation [0] = time;
		float timeForCalculation = time;
		while (true) {
			// Fill is the remaining seconds over the starting seconds: with 30 seconds it is 1 at
			// the start and 0.5 after 15 ticks.
			float timeForFillImage = time/timeForCalculation;
			this.transform.GetChild (0).GetChild (0).GetComponent<Image> ().fillAmount = timeForFillImage;
			if (time % random == 0) {
				runWaitVoiceExpression ();
			}
			if (time == 0) {
				
				// The cake is hidden and its flag cleared first, so it does not block
				// terminateOrder.
				if (cakeCounter == 3 || cakeCounter == 7) {
					this.transform.GetChild (0).GetChild (1).gameObject.SetActive (false);
					isCakeActive = false;
				}
				isTimeOut = true;
				terminateOrder ();	
				break;
			}
			// Under 7 seconds, the customer's angry sprite, indexed by the character number from
			// assignOrder, replaces the normal one on each tick.
			if (time < 7) {
				this.transform.GetComponent<Image> ().sprite = characterAngrySprite [characterAppearNumber];
			}
			yield return new WaitForSeconds (1);

			time--;
			// Updated after each one-second wait, so slot 1 holds the seconds left when the order
			// ends.
			requiredInfoTosendBackForCalculation [1] = time;
		}
	}

}
