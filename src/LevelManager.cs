/*
 * Runs the level-select screen and level dialogues. activeLevels and unlockItems enable buttons
 * and unlocks for levels up to a given index, and a level button's choice is forwarded to
 * gameManager. levelDialogues[0] and [1] hold the complete and fail pop-ups. onTargetScreen shows
 * the level goal before play, and clickOnPlayButton hides it and starts the game.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour {
 public GameManager gameManager;
 public GameObject targetScreen;
 public GameObject[] levels;
 public GameObject[] levelDialogues;
 public AudioClip buttonSound;
 public AudioSource buttonSource;
 public bool isSoundOn;
 // Use this for initialization
 void Start () {
 
    int sountState = PlayerPrefs.GetInt(Constants.soundSource,1);
    if(sountState == 1)
    isSoundOn = true;
    else
    isSoundOn = false;
 }

 #region OUTSIDE THE CLASS METHODS 

 public void DoActiveLevelSelctionDialogue()
 {
  transform.parent.gameObject.SetActive(true);
 }
 
 public void DoDeActiveLevelSelctionDialogue()
 {
  transform.parent.gameObject.SetActive(false);
 }
 
 public void activeLevels(int numberOfLevels)
 {
   int levelsEnabled = 0;
   // Indices 0 to numberOfLevels are enabled, capped at 20 buttons. For example, 3 enables levels
   // 0–3, labelled 1–4, with stars from level0AchievedStars to level3AchievedStars; 21 or more
   // enables nothing.
   if(numberOfLevels < 21)
   {
	 for(; levelsEnabled <= numberOfLevels; levelsEnabled++)
	 {
	   if(levelsEnabled < 20)
	   {
	   levels[levelsEnabled].GetComponent<Button>().enabled = true;
	   levels[levelsEnabled].GetComponent<Level>().levelIsPlayed = true;
	   levels[levelsEnabled].GetComponent<Level>().achievedStars = PlayerPrefs.GetInt("level" + levelsEnabled + "AchievedStars", 0);
	   levels[levelsEnabled].transform.GetChild(0).GetComponent<Text>().text = (levelsEnabled + 1 ).ToString();
	   levels[levelsEnabled].GetComponent<Level>().activeLevelsThings();
	   }
	 }
	 
	 // After the loop levelsEnabled is numberOfLevels + 1, so levels[numberOfLevels] is marked
	 // unplayed (index 3 for 3). For 19 or 20, no level is reset.
	 if(levelsEnabled < 20)
	 {
	   levels[levelsEnabled - 1].GetComponent<Level>().levelIsPlayed = false;
	 }
   }
 }
 
 public void unlockItems(int numberOfLevels)
 {
   if(numberOfLevels < 21)
   {
	 for(int i = 0; i <= numberOfLevels; i++)
	 {
	   if(i < 20)
	    levels[i].GetComponent<Level>().unlockItem();
	 }
   }
 }

 public void levelSelectedLM(int selectedLevel,int[] levelInfo)
 {
  gameManager.levelSelectedGM(selectedLevel,levelInfo);
 }

 public void levelFailLM(int[] levelInfo)
 {
   levelDialogues[1].GetComponent<GameOver>().levelFail(levelInfo);
 }

 public void levelCompleteLM(int[] levelInfo)
 {
   levelDialogues[0].GetComponent<GameOver>().levelComplete(levelInfo);
 }

 public void onTargetScreen(int totalCutomers,int currentLevel)
 {
   // currentLevel arrives zero-based and is shown one-based, so 0 reads "LEVEL: 1".
   currentLevel++;
   int totalCoins = PlayerPrefs.GetInt(Constants.totalCoins,0);
   targetScreen.transform.GetChild(1).GetComponent<Text>().text = "LEVEL: " + currentLevel.ToString(); 
   targetScreen.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = totalCoins.ToString();
   targetScreen.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = totalCutomers.ToString(); 
   targetScreen.transform.parent.gameObject.SetActive(true);
   Animation anim = targetScreen.GetComponent<Animation>();
   string animText = anim["Target screen"].name;
   anim.Play(animText);
 }
 public void clickOnPlayButton()
 {
   if(isSoundOn)
   {
	 buttonSource.PlayOneShot(buttonSound, 1f);
   }
   
   Animation anim = targetScreen.GetComponent<Animation>();
   string animText = anim["Target screen pop down"].name;
   anim.Play(animText);
   gameManager.playGame();
 }
 
 public void clickOnHomeButton()
 {
  // timeScale survives the scene load, so it is set back to 1 first.
  Time.timeScale = 1f;
  if(isSoundOn)
   {
	 buttonSource.PlayOneShot(buttonSound, 1f);
   }
  Application.LoadLevel(0);
 }
 #endregion
 #region WHIT IN THE CLASS
 #endregion
 // Update is called once per frame
 void Update () {}
}
