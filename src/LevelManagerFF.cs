/*
 * Manages the level-selection panel and the target screen. It enables level buttons up to the
 * saved progress and shows their stars, and it passes a chosen level and its settings to
 * FFGameManager. It sends fail and complete results to the two GameOverFF dialogues and shows the
 * level target before play. Button clicks play a sound only when the stored sound setting is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject targetScreen;
	public GameObject[] levels;
	public GameObject[] levelDialogues;
	public GameObject[] truck; 

	// sound System
	public AudioClip buttonSound;
	public AudioSource buttonSource;
	public bool isSoundOn;


	public GameObject guide;


	public void StopLevelMusic(){

		ffGameManager.levelSelectionMusic.Stop ();
		ffGameManager.playMusic ();
	}

	void Start ()
	{
		int gettingSound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (gettingSound == 1) {
			isSoundOn = true;

		} else {
			isSoundOn = false;

		}
	}



	public void DoActiveLevelSelctionDialogue ()
	{

		gameObject.SetActive (true);

	}

	public void DoDeActiveLevelSelctionDialogue ()
	{
		

		gameObject.SetActive (false);

	}



	/// <summary>
	/// Enables buttons 0 to numberOfLevels, up to index 49. For example, numberOfLevels 3 enables
	/// buttons 0 to 3, leaves counter at 4 and clears levelIsPlayed on button 3. For 49 or 50 the
	/// counter ends at 50 or more, so nothing is cleared.
	/// </summary>
	public void activeLevels(int numberOfLevels){
		int counter = 0;
		if (numberOfLevels < 51) {
			for (counter = 0; counter <= numberOfLevels; counter++) {
				if (counter < 50) {
					
						levels [counter].GetComponent<Button> ().enabled = true;
						levels [counter].GetComponent<LevelFF> ().levelIsPlayed = true;
						// Stars are read per level from PlayerPrefs, or 0 when never saved, before
						// activeLevelsThings shows them.
						levels [counter].GetComponent<LevelFF> ().achievedStars = PlayerPrefs.GetInt ("levelFF" + counter + "AchievedStars", 0);
						// Labels are one-based, so button 0 shows 1.
						levels [counter].transform.GetChild (1).GetComponent<Text> ().text = (counter+1).ToString();
						levels [counter].GetComponent<LevelFF> ().activeLevelsThings ();
                  			}
				}
				if (counter < 50) {
					levels [counter - 1].GetComponent<LevelFF> ().levelIsPlayed = false;
				}
		}
	}

	public void unlockItems(int numberOfLevels){

		if (numberOfLevels < 51) {
			for (int counter = 0; counter <= numberOfLevels; counter++) {
				if (counter < 50) {
					levels [counter].GetComponent<LevelFF> ().unlockItem ();
				}
			}
		}
	}

	public void levelSelectedLM(int selectedLevel, int[] levelInfo){
		ffGameManager.levelSelectedGM (selectedLevel,levelInfo);
	}

	/// <summary>
	/// Dialogue 1 shows the fail result and dialogue 0 shows the complete result.
	/// </summary>
	public void levelFailLM(int[] levelInfo){
		levelDialogues [1].GetComponent<GameOverFF> ().levelFail (levelInfo);
	}
	public void levelCompleteLM(int[] levelInfo){
		levelDialogues [0].GetComponent<GameOverFF> ().levelComplete (levelInfo);
	}

	public void onTargetScreen(int totalCutomers, int currentLevel, int miniEarning){
		// Levels arrive zero-based and are shown one-based.
		currentLevel++;
		int currentCoins = PlayerPrefs.GetInt (Constants.totalCoinsFF,0);
		targetScreen.transform.GetChild (1).GetComponent<Text> ().text = "LEVEL: " + currentLevel.ToString();
		targetScreen.transform.GetChild (2).GetChild (1).GetComponent<Text> ().text = miniEarning.ToString ();
		targetScreen.transform.GetChild (3).GetChild (0).GetComponent<Text> ().text = totalCutomers.ToString ();
		// The parent of the target screen is activated so the panel is visible before its
		// animation plays.
		targetScreen.transform.parent.gameObject.SetActive (true);
		Animation anim = targetScreen.GetComponent<Animation> ();
		string animNameString = anim ["Target screen"].name;
		anim.Play (animNameString);
	}

	public void clickOnPlayButton(){

		if (isSoundOn) {
			buttonSource.PlayOneShot (buttonSound, 1.0f);

		}
		Animation anim = targetScreen.GetComponent<Animation> ();
		string animNameString = anim ["Target screen pop down"].name;
		anim.Play (animNameString);
		ffGameManager.playGame ();
		// The guide shows while TComplete is 0, which includes when it was never saved.
		if (PlayerPrefs.GetInt ("TComplete") == 0) {
			guide.SetActive (true);
		} else {
			guide.SetActive (false);
		}

	}
	public void clickOnHomeButton(){
		// timeScale carries over when a scene loads, so any pause is cleared before scene 0 loads.
		Time.timeScale = 1;

		if (isSoundOn) {
			buttonSource.PlayOneShot (buttonSound, 1.0f);

		}

		Application.LoadLevel (0);
	}


	// Update is called once per frame
	void Update () {
	
	}
}
