/*
 * Runs the end-of-level pop-up. levelComplete or levelFail stores five level results, plays a
 * jingle, activates the parent panel and starts the pop-up animation. The public display methods
 * then fill the panel's children from those stored values: children 0–2 are stars, child 3 is the
 * coin counter and child 4 is the stats group. Coin and score counting run as coroutines. sotpGame
 * freezes time through timeScale, and reStartGame or clickOnHomeButton leave by loading scene 1 or
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class GameOver : MonoBehaviour {
public GameManager gameManager;
public AudioClip counting;
public AudioClip buttonSound;
public AudioClip levelCompleteSound;
public AudioClip levelFailSound;
public AudioSource sourceToPlaySound;
/// <summary>
/// Index 0 is the empty-star sprite and index 1 the earned-star sprite, as setStars uses them.
/// </summary>
public Sprite[] stars;
public int achievedStars;
public int totalCustomers;
public int serveCustomers;
public int minutes;
public int seconds;
public Animation levelAnimation;
public string animText;
public bool isSoundOn = true;
// Use this for initialization
void Start () {
    // A missing key counts as 1, so sound is on by default.
    int sountState = PlayerPrefs.GetInt(Constants.soundSource,1);
    if(sountState == 1)
    isSoundOn = true;
    else
    isSoundOn = false;
}
#region OUTSIDE THE CLASS CALLS

/// <summary>
/// levelInfo must hold at least five entries: [0] total customers, [1] served customers, [2]
/// minutes, [3] seconds, [4] stars. A shorter array throws IndexOutOfRangeException before anything
/// is shown.
/// </summary>
public void levelComplete(int[] levelInfo)
{
  
 achievedStars = levelInfo[4];
 seconds = levelInfo[3];
 minutes = levelInfo[2];
 serveCustomers  = levelInfo[1];
 totalCustomers = levelInfo[0];
 // Read here: the pop-up's Start has not run while its panel was inactive.
 if(PlayerPrefs.GetInt(Constants.soundSource,1) == 1)
 sourceToPlaySound.PlayOneShot(levelCompleteSound, 1f);
 levelAnimation = GetComponent<Animation>();
 animText = levelAnimation["Level Complete pop up"].name;
 // The parent panel is activated before Play, because an Animation on an inactive object does not
 // play.
 transform.parent.gameObject.SetActive(true);
 levelAnimation.Play(animText);
	
}

/// <summary>
/// Same steps as levelComplete, using the fail sound and the "Level Fail pop up" clip.
/// </summary>
public void levelFail(int[] levelInfo)
{
 if(PlayerPrefs.GetInt(Constants.soundSource,1) == 1)
 sourceToPlaySound.PlayOneShot(levelFailSound, 1f);
 achievedStars = levelInfo[4];
 seconds = levelInfo[3];
 minutes = levelInfo[2];
 serveCustomers  = levelInfo[1];
 totalCustomers = levelInfo[0];
 levelAnimation = GetComponent<Animation>();
 animText = levelAnimation["Level Fail pop up"].name;
 transform.parent.gameObject.SetActive(true);
 levelAnimation.Play(animText);
}

/// <summary>
/// Resets all three star children to stars[0], then paints the first achievedStars of them with
/// stars[1]. For example, 2 fills children 0 and 1 and leaves child 2 empty, while 0 or any value
/// above 3 leaves all three empty.
/// </summary>
public void setStars()
{
 for(int i = 0; i < 3; i++)
 {
   transform.GetChild(i).GetComponent<Image>().sprite = stars[0];
 }
 if(achievedStars == 1)
 {
	transform.GetChild(0).GetComponent<Image>().sprite = stars[1];
 }
 else if(achievedStars == 2)
 {
	transform.GetChild(0).GetComponent<Image>().sprite = stars[1];
	transform.GetChild(1).GetComponent<Image>().sprite = stars[1];
 }
 else if(achievedStars == 3)
 {
	transform.GetChild(0).GetComponent<Image>().sprite = stars[1];
	transform.GetChild(1).GetComponent<Image>().sprite = stars[1];
	transform.GetChild(2).GetComponent<Image>().sprite = stars[1];
 }
 
}

public void countCoins()
{
 // Both coroutines run side by side. The number steps every 0.01 s for at most 20 steps, while the
 // tick sound repeats every 0.1 s for about 3 s, so the sound outlasts the numbers.
 StartCoroutine(runCounting(0.01f));
 StartCoroutine(playSound(0.1f * 30f));
}

public void countScore()
{
 StartCoroutine(runCountingOfScore(0.1f));
}

public void showCustomers()
{ 
 // In child 4, the stats group, child 0 holds the minute and second texts, child 1 the served and
 // total customers, and child 2 the score.
 transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<Text>().text = serveCustomers.ToString();
 transform.GetChild(4).GetChild(1).GetChild(1).GetComponent<Text>().text = "/" + totalCustomers;
}

public void showTime()
{
  transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = minutes.ToString();
  // The seconds field itself is reduced by 2 when it is at least 2, then zero-padded: 11 becomes
  // ":09", and 1 stays ":01".
  if(seconds >= 2)
  seconds = seconds - 2;
  if(seconds > 9)
  {
	transform.GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = ":" + seconds.ToString();
  }
  else
  {
	transform.GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = ":0" + seconds.ToString();
  } 
}

public void reStartGame()
{
 // timeScale survives a scene load, so it is set back to 1 after sotpGame set it to 0.
 Time.timeScale = 1f;

 // GetInt returns 0 when the key is absent, so ads are shown unless RemoveAds has been saved as
 // non-zero.
 bool areAdsShown = PlayerPrefs.GetInt("RemoveAds") == 0;
 if(areAdsShown)
 {
	// Called at once: LoadLevel reloads the scene this object is in, so a delayed call would never fire.
	AdsDelayCallback(); 
 }

  // Scene build index 1; clickOnHomeButton loads index 0.
  Application.LoadLevel(1);

}

private void AdsDelayCallback()
{
 AdsManager.ShowGameStateAd(eGameStates.GAMEPLAY); 
}
public void sotpGame()
{
 Time.timeScale = 0f;
}
#endregion
#region THIS CLASS CALLS
IEnumerator runCountingOfScore(float time)
{
     // Shows the stored high score in at most two halves. For 7 the step is 3, giving 3, then 6
     // after a 0.1 s wait, and the final line writes 7. For 0 or 1 the step is 0, so only 0
     // appears before the final value.
     int score = PlayerPrefs.GetInt(Constants.highScore, 0);
     int scoreToShowDivision = (score/2);
     int scoreToShow = scoreToShowDivision;
      for(int i = 0; i < 2; i++)
      {
          transform.GetChild(4).GetChild(2).GetChild(0).GetComponent<Text>().text = scoreToShow.ToString();
          if(scoreToShow >= score)
          {
            break;
          }
            scoreToShow = scoreToShow + scoreToShowDivision;
            yield return new WaitForSeconds(time);
      }
    transform.GetChild(4).GetChild(2).GetChild(0).GetComponent<Text>().text = score.ToString();
    transform.GetChild(4).GetChild(2).GetChild(0).transform.localScale = new Vector3(1f,1f,1f);
}

IEnumerator runCounting(float time)
{
  // Counts up in twentieths of the saved coin total. For 100 the step is 5 and the text runs 5, 10
  // … 100, breaking at the twentieth value. Below 20 coins the step is 0, so 0 shows until the
  // final line writes the real total.
  int totalCoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
  int coinsToShowDivision = (totalCoins/20);
  int coinsToShow = coinsToShowDivision;
  
  for(int i = 0; i < 20; i++)
  {
     transform.GetChild(3).GetChild(1).GetComponent<Text>().text = coinsToShow.ToString();
     if(coinsToShow >= totalCoins)
     {
       break;
     }
     coinsToShow = coinsToShow + coinsToShowDivision ;
     yield return new WaitForSeconds(time);
  }
    transform.GetChild(3).GetChild(1).GetComponent<Text>().text = totalCoins.ToString(); 
    transform.GetChild(3).GetChild(1).transform.localScale = new Vector3(1f,1f,1f);

}

public void runAd()
{
}

public void clickOnHomeButton()
{
  Application.LoadLevel(0);
}

/// <summary>
/// time is the total duration. Starting from 3, it ticks once per 0.1 s wait, about thirty
/// half-volume plays, and muted ticks still use up time.
/// </summary>
IEnumerator playSound(float time)
{
 while(true)
 {
    if(isSoundOn)
    {
	  sourceToPlaySound.PlayOneShot(counting, 0.5f); 
    }  
	
	time = time - 0.1f;
	if(time <= 0)
	break;
	
	yield return new WaitForSeconds(0.1f); 
 }
}
#endregion
// Update is called once per frame
void Update () {}
}
