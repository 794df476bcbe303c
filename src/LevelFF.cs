/*
 * Drives one level button on the level-selection screen. Start opens the shared loading screen by
 * reversing its two transitions, and activeLevelsThings shows the completed sprite and the star
 * images. clickOnSelectLevelButton plays the transitions forward, and two seconds later StartGame
 * passes this level's settings, keyed by the button's tag parsed as an integer, to LevelManagerFF.
 * unlockItem has each listed item unlock itself through UnlockThingsFF.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelFF : MonoBehaviour {

	public LevelManagerFF levelManagerFF;

	public GameObject[] itemsForUnlock;

	public Sprite complete;

	public int totalCustomers;
	public int serveCustomers;

	public int achievedStars;

	public int timeOfLevel;

	public bool levelIsPlayed;

	public bool isGlassFilled;


	// sound fx for loading screen
	public AudioClip levelSelectSound;
	public AudioSource levelSelectSource;
	public bool isSoundOn;

	// minimumEarning in current level
	public int minimumEarning;

	public GameObject loadingScreen;

	// Use this for initialization
	void Start () {

		GoogelAnalyticsFireBase.FireCustomSreenEvent ("Level Selection");


		// A missing sound setting defaults to 1, so sound starts on.
		int gettingSound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (gettingSound == 1) {
			isSoundOn = true;

		} else {
			isSoundOn = false;

		}

		loadingScreen.SetActive (true);
		loadingScreen.transform.GetChild (0).gameObject.GetComponent<TransitionMove> ().playReverse ();
		loadingScreen.transform.GetChild (1).gameObject.GetComponent<TransitionMove> ().playReverse ();


	}

	public void activeLevelsThings(){
		this.transform.GetComponent<Image> ().sprite = complete;
		// Stars are children 2 to 4: a count of 2 enables children 2 and 3, while 0 or anything
		// above 3 enables none.
		if (achievedStars == 1) {
			this.transform.GetChild (2).GetComponent<Image> ().enabled = true;

		} else if (achievedStars == 2) {
			this.transform.GetChild (2).GetComponent<Image> ().enabled = true;
			this.transform.GetChild (3).GetComponent<Image> ().enabled = true;
		} else if (achievedStars == 3) {
			this.transform.GetChild (2).GetComponent<Image> ().enabled = true;
			this.transform.GetChild (3).GetComponent<Image> ().enabled = true;
			this.transform.GetChild (4).GetComponent<Image> ().enabled = true;

		}
	
	}

	public void clickOnSelectLevelButton(){
		if (isSoundOn) {
			levelSelectSource.PlayOneShot (levelSelectSound, 1.0f);
		}

		// GetInt returns 0 when the key was never set, so ads show until RemoveAds is stored as
		// nonzero.
		if(PlayerPrefs.GetInt("RemoveAds")==0){

			this.Invoke ("AdsDelayCallback", 0.25f);
		}

		loadingScreen.SetActive (true);
		loadingScreen.transform.GetChild (0).gameObject.GetComponent<TransitionMove> ().playForward ();
		loadingScreen.transform.GetChild (1).gameObject.GetComponent<TransitionMove> ().playForward ();

		levelManagerFF.ffGameManager.cameFromLevelComplete = false;

		// Invoke finds the method by its name, so renaming StartGame or AdsDelayCallback breaks
		// these delayed calls.
		this.Invoke ("StartGame", 2.0f);
	}

	private void AdsDelayCallback()
	{
		AdsManager.ShowGameStateAd(eGameStates.GAMEPLAY);
	}

	public void unlockItem(){
		int length = itemsForUnlock.Length;
		for (int counter = 0; counter < length; counter++) {
			// Plate slots carry PlatePlacementFF and are made available through their own method.
			if (itemsForUnlock [counter].GetComponent<PlatePlacementFF> () != null) {
				itemsForUnlock [counter].GetComponent<UnlockThingsFF> ().unlockPlates ();
			} else {
				itemsForUnlock [counter].GetComponent<UnlockThingsFF> ().unlockItem ();
			}
		}
	}

	private void StartGame(){

		// Slot 3 stays 0, and levelSelectedLM receives customers, time and minimum earning in
		// slots 0 to 2.
		int[] arrayForStartOfGame = new int[4];
		arrayForStartOfGame[0] = totalCustomers;
		arrayForStartOfGame[1] = timeOfLevel;
		arrayForStartOfGame[2] = minimumEarning;
		// The tag must parse as an integer, or int.Parse throws.
		levelManagerFF.levelSelectedLM (int.Parse(this.transform.tag), arrayForStartOfGame);

		loadingScreen.transform.GetChild (0).gameObject.GetComponent<TransitionMove> ().playReverse ();
		loadingScreen.transform.GetChild (1).gameObject.GetComponent<TransitionMove> ().playReverse ();

		levelManagerFF.StopLevelMusic ();

	}

	// Update is called once per frame
	void Update () {
	
	}
}
