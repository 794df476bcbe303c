// Stand-in for the ad service (outside code): shows no ad and logs each request. A rewarded
// (INCENTIVE) request is answered as a finished video: the reward goes to the screen CURRMODE
// names.
using UnityEngine;

public enum eGameStates
{
	GAMEPLAY,
	MAINMENU,
	INCENTIVE
}

public static class AdsManager
{
	public const string GAMEOVERFFS = "GameOverFF";
	public const string UPGRADEMANAGERS = "UpGradeManager";

	public static string CURRMODE;

	public static void ShowGameStateAd(eGameStates state)
	{
		Debug.Log("Ad: " + state + " requested, none shown");
		if (state != eGameStates.INCENTIVE)
		{
			return;
		}
		if (CURRMODE == GAMEOVERFFS && Object.FindObjectOfType<GameOverFF>() != null)
		{
			Object.FindObjectOfType<GameOverFF>().RewardAfterVideo();
		}
		else if (CURRMODE == UPGRADEMANAGERS && Object.FindObjectOfType<UpGradeManager>() != null)
		{
			Object.FindObjectOfType<UpGradeManager>().RewardAfterVideo();
		}
	}
}
