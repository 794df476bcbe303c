/*
 * Runs a per-order countdown with minutes shown in child 0 and seconds in child 1. startTimer
 * shows one less than the given minutes and starts a 60-second coroutine. Each finished minute
 * rolls into decreaseTime, and running out with no minutes left hands the level end to UiManager.
 * A stopTime flag, set by stopTimeOfOrder and also by getMinutes, ends the running tick loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Clock : MonoBehaviour {
	
	public UiManager uiManager;
	public int orderTime;
	public Coroutine timerCoroutine;
	public AudioClip clockSound;
	public AudioSource clockSource;
	public bool isSoundOn;
	public int seconds;
	public bool stopTime;

	// Use this for initialization
	void Start () {
		int sound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (sound == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}
	}

	public void startTimer(int levelTime)
	{
	
		orderTime=levelTime;
		// Example: startTimer(3) shows "2:" and the seconds then run from 59, so the order lasts
		// three minutes in total.
		orderTime--;
		this.transform.GetChild(0).GetComponent<Text> ().text = orderTime.ToString () + ":";
		timerCoroutine=StartCoroutine(runTimer(60));
	}
	public void decreaseTime()
	{
		if (orderTime > 0) {
			orderTime--;	
			timerCoroutine=StartCoroutine(runTimer(60));
			this.transform.GetChild(0).GetComponent<Text> ().text = orderTime.ToString () + ":";
		} else {
			Debug.Log("Level End");
			uiManager.levelEndDueToTimeUpUM();
		}
	}
	public void stopTimeOfOrder()
	{
		stopTime = true;
		StopCoroutine (timerCoroutine);
	}
	public void increaseTimeOfOrder()
	{
		orderTime++;	
		this.transform.GetChild (0).GetComponent<Text> ().text = orderTime.ToString () + ":";
	}
	public int getMinutes()
	{
		stopTime = true;
		return orderTime;
	}
	public int getSeconds()
	{
		return seconds;
	}


	IEnumerator runTimer(float time)
	{
		while (true) {
			// seconds keeps the value from before the decrement while the label shows the value
			// after it, so the first tick stores 60 and displays 59.
			seconds= (int)time--;
			if (isSoundOn) {
				if (time < 4 && orderTime == 0) {
					clockSource.PlayOneShot (clockSound, 1.0F);
				}
			}
			if (time > 9) {
				transform.GetChild (1).GetComponent<Text> ().text = time.ToString ();
			} else {
				transform.GetChild (1).GetComponent<Text> ().text = "0" + time.ToString ();
			}
			if (stopTime) {
				break;
			}
			if (time == 0) {
				decreaseTime ();
				break;
			}
			yield return new WaitForSeconds (1);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
