/*
 * Shows the level end panel: levelComplete or levelFail stores customer and star counts from the
 * results array, plays a sound, and opens the panel by activating its parent and playing a named
 * clip. Later calls fill in the stars, count coins and score with coroutines, and restart or leave
 * the scene. Coin totals, high score, level and flags are kept in PlayerPrefs. One of those flags,
 * "isRateUsCalled", decides whether sotpGame freezes time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverFF : MonoBehaviour 
{
	public FFGameManager ffGameManager;

	public bool isSoundOn = true;
	public AudioClip counting;
	public AudioClip buttonSound;
	public AudioClip levelCompleteSound;
	public AudioClip levelFailSound;
	public AudioSource sourceToPlaySound;

	public Sprite[] stars;
	public int achievedStars;

	public int totalCustomers;
	public int serveCustomers;

	public int minutes;
	public int seconds;

	public Animation levelAnimation;
	public string animText;

	public Text tip;
	public Text totalEarning;

	public GameObject rateUsDialogue;

	private int totalScoreInLevel;


	public GameObject rateUsPopUp;

	// Use this for initialization
	void Start () 
	{
		GoogelAnalyticsFireBase.FireCustomSreenEvent("GameOver");

		int sound = PlayerPrefs.GetInt(Constants.soundSource, 1);
		if(sound == 1)
		{
			isSoundOn = true;
		}
		else
		{
			isSoundOn = false;
		}
	}

	/// <summary>
	/// levelInfo must hold at least five entries: index 0 is total customers, 1 is served customers
	/// and 4 is the star count. Indices 2 and 3 are not read here.
	/// </summary>
	public void levelComplete(int[] levelInfo)
	{
		achievedStars = levelInfo[4];
		serveCustomers = levelInfo[1];
		totalCustomers = levelInfo[0];

		// Read here: the panel's Start has not run while its parent was inactive.
		if(PlayerPrefs.GetInt(Constants.soundSource, 1) == 1)
		{
			sourceToPlaySound.PlayOneShot(levelCompleteSound, 1f);
		}

		levelAnimation = transform.GetComponent<Animation>();
		animText = levelAnimation["Level Complete pop up"].name;
		transform.parent.gameObject.SetActive(true);
		levelAnimation.Play(animText);

		// Schedules the rating pop-up one second later when the stored level is a multiple of 3
		// from 3 to 45, e.g. levels 3, 6 and 45 but not 4 or 48.
		if(PlayerPrefs.GetInt(Constants.currentLevelFF) == 3 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 6 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 9 
		|| PlayerPrefs.GetInt(Constants.currentLevelFF) == 12 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 15 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 18
		|| PlayerPrefs.GetInt(Constants.currentLevelFF) == 21 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 24 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 27
		|| PlayerPrefs.GetInt(Constants.currentLevelFF) == 30 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 33 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 36
		 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 39 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 42
		 || PlayerPrefs.GetInt(Constants.currentLevelFF) == 45)
		{
			Invoke("ShowRateUs", 1f);
		}
	}

	void ShowRateUs()
	{
		rateUsPopUp.SetActive(true);
	}

	public void NoRateUs()
	{
		rateUsPopUp.SetActive(false);
	}

	public void YesRateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cookinggame");
	}

	public void levelFail(int[] levelInfo)
	{
		if(PlayerPrefs.GetInt(Constants.soundSource, 1) == 1)
		{
			sourceToPlaySound.PlayOneShot(levelFailSound, 1f);
		}

		achievedStars = levelInfo[4];
		serveCustomers = levelInfo[1];
		totalCustomers = levelInfo[0];

		levelAnimation = transform.GetComponent<Animation>();
		animText = levelAnimation["Level Fail pop up"].name;
		transform.parent.gameObject.SetActive(true);
		levelAnimation.Play(animText);
	}

	/// <summary>
	/// Every slot is first reset to stars[0], then the first achievedStars children get stars[1].
	/// For example, 2 fills children 0 and 1, while 0 or any value above 3 leaves all three on
	/// stars[0].
	/// </summary>
	public void setStars()
	{
		for(int i=0; i<3; i++)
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

		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			Invoke("AdsDelayCallback",0.25f);
		}
	}

	void AdsDelayCallback()
	{
		AdsManager.ShowGameStateAd(eGameStates.GAMEPLAY);
	}

	public void countCoins()
	{
		StartCoroutine(runCounting(0.01f));
		StartCoroutine(playSound(1.5f));
	}

	public void countScore()
	{
		StartCoroutine(runCountingOfScore(0.1f));
	}

	public void showCustomers()
	{
		transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<Text>().text = 
		serveCustomers.ToString();
		transform.GetChild(4).GetChild(1).GetChild(1).GetComponent<Text>().text = "/"+totalCustomers;
	}

	public void showTime()
	{
	
	}

	/// <summary>
	/// Time is unfrozen first because sotpGame may have set the scale to 0. The lines after the
	/// scene load still run in this call, setting the manager's flag and storing
	/// "CameFromLevelComplete" as 1.
	/// </summary>
	public void reStartGame()
	{
		Time.timeScale = 1;

		if(isSoundOn)
		{
			sourceToPlaySound.PlayOneShot(buttonSound, 1f);
		}
		
		Application.LoadLevel(1);

		ffGameManager.cameFromLevelComplete = true;
		PlayerPrefs.SetInt("CameFromLevelComplete", 1);
	}

	/// <summary>
	/// Freezes the game only once the rating dialogue has been answered with either the like or the
	/// don't-like button.
	/// </summary>
	public void sotpGame()
	{
		if(PlayerPrefs.GetInt("isRateUsCalled", 0) == 1)
		{
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Counts up in two steps of half the high score: 200 shows 100, waits, then shows 200. A score
	/// of 0 shows 0 and stops at once.
	/// </summary>
	IEnumerator runCountingOfScore(float time)
	{
		int score = PlayerPrefs.GetInt(Constants.highScoreFF, 0);
		int scoreToShowDivision = score / 2;
		int scoreToShow = scoreToShowDivision;
		
		for(int i=0; i<2; i++)
		{
			transform.GetChild(4).GetChild(2).GetChild(0).GetComponent<Text>().text = scoreToShow.ToString();

			if(scoreToShow >= score)
			{
				break;
			}

			scoreToShow = scoreToShow + scoreToShowDivision;
			yield return new WaitForSeconds(time);
		}
	}

	/// <summary>
	/// Steps up by a twentieth of the stored coin total, at most 20 times: 1000 shows 50, 100 and
	/// so on up to 1000. A total from 1 to 19 gives a step of 0, so the label shows 0 through all
	/// 20 passes. After the loop the label is replaced with "LevelCoins".
	/// </summary>
	IEnumerator runCounting(float time)
	{
		int totalCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
		int coinsToShowDivision = totalCoins / 20;
		int coinsToShow = coinsToShowDivision;
		
		for(int i = 0; i < 20; i++)
		{
			transform.GetChild(3).GetChild(1).GetComponent<Text>().text = coinsToShow.ToString();

			if(coinsToShow >= totalCoins)
			{
				break;
			}

			coinsToShow = coinsToShow + coinsToShowDivision;
			yield return new WaitForSeconds(time);
		}

		transform.GetChild(3).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("LevelCoins").ToString();
		transform.GetChild(3).GetChild(1).transform.localScale = new Vector3(1,1,1);

		int tipFromCustomer = UnityEngine.Random.Range(2, 5);
		tip.text = tipFromCustomer.ToString();

		// The tip is added to the stored total and saved here, while totalEarning shows only
		// "LevelCoins", without the tip.
		totalScoreInLevel = totalCoins + tipFromCustomer;

		totalEarning.text = PlayerPrefs.GetInt("LevelCoins").ToString();
		PlayerPrefs.SetInt(Constants.totalCoinsFF, totalScoreInLevel);
		
		CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
		 PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
	}

	/// <summary>
	/// Resets the counter and calls callRateUsDialogue once the stored value is above 3, before the
	/// increment. From 0 the stored values run 1, 2, 3, 4; the fifth call reads 4, calls the
	/// dialogue and stores 1. From then on it fires every fourth call.
	/// </summary>
	public void runAd()
	{
		int adCounter = PlayerPrefs.GetInt("AdCounter", 0);

		if(adCounter>3)
		{
			adCounter = 0;

			callRateUsDialogue();
		}

		adCounter++;
		PlayerPrefs.SetInt("AdCounter", adCounter);
	}

	public void callRateUsDialogue()
	{
	}

	public void clickOnLikeButton()
	{
		PlayerPrefs.SetInt("isRateUsCalled", 1);

		closeDialogueOfRateUS();
	}

	public void clickOnDontLikeButton()
	{
		PlayerPrefs.SetInt("isRateUsCalled", 1);

		closeDialogueOfRateUS();
	}

	public void clickOnNotNow()
	{
		closeDialogueOfRateUS();
	}

	void closeDialogueOfRateUS()
	{
		// Plays the closing clip, then deactivates the dialogue's parent one second later so the
		// clip can finish. WaitForSeconds uses scaled time, so the wait does not end while
		// Time.timeScale is 0.
		Animation anim = rateUsDialogue.GetComponent<Animation>();
		string animText = anim["Rate US Down Animation"].name;
		anim.Play(animText);

		StartCoroutine(doOfParentOfRateDialogue());
	}

	IEnumerator doOfParentOfRateDialogue()
	{
		yield return new WaitForSeconds(1);
		rateUsDialogue.transform.parent.gameObject.SetActive(false);
	}

	public void clickOnHomeButton()
	{
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Plays the counting clip at half volume every 0.1 seconds and subtracts 0.1 from time each
	/// pass, stopping once it reaches 0. With 1.5 that is about fifteen clips.
	/// </summary>
	IEnumerator playSound(float time)
	{
		while (true)
		{
			if(isSoundOn)
			{
				sourceToPlaySound.PlayOneShot(counting, 0.5f);
			}
			time = time-0.1f;

			if(time <= 0)
			{
				break;
			}

			yield return new WaitForSeconds(0.1f);
		}
	}

	void OnEnable()
	{
	}

	/// <summary>
	/// Adds twice "LevelCoins" to the stored coin total, e.g. 30 level coins add 60.
	/// </summary>
	public void RewardAfterVideo()
	{
		int levelCoins = PlayerPrefs.GetInt("LevelCoins") + PlayerPrefs.GetInt("LevelCoins");

		PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) + levelCoins);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void WatchVideoToEarnFiftyCoins()
	{
		AdsManager.CURRMODE = AdsManager.GAMEOVERFFS;
		Invoke("AdssssDelayCallback",0.25f);
	}


	void AdssssDelayCallback()
	{
		AdsManager.ShowGameStateAd(eGameStates.INCENTIVE);
	}
}
