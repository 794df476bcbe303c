/*
 * Counts down an order's time as minutes plus a 60-second coroutine, showing minutes on child 2
 * and seconds on child 3. startTimer must be called first. Each time the seconds loop reaches zero
 * it calls decreaseTime, which takes off a minute and restarts the loop, or reports time-up to
 * UiManagerFF once no minutes are left. stopTimeOfOrder halts the loop at once, while getMinutes
 * only sets stopTime, so the loop ends at its next pass.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ClockFF : MonoBehaviour
{
    public UiManagerFF uiManagerFF;

    public int orderTime;
    public Coroutine timerCoroutine;

    public AudioClip clockSound;
    public AudioSource clockSource;

    public bool isSoundOn;

    public int seconds;

    public bool stopTime;

	// Use this for initialization
	void Start ()
    {
        // A missing key defaults to 1, so sound is on unless it was turned off.
        int sound = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (sound == 1)
        {
            isSoundOn = true;
        }

        else
        {
            isSoundOn = false;
        }
    }

    public void startTimer(int levelTime)
    {
        orderTime = levelTime;
        // The minute is lowered because the seconds loop counts the current minute: levelTime 3
        // shows 2: then 59 down to 00, three minutes in all.
        orderTime--;
        transform.GetChild(2).GetComponent<Text>().text = orderTime + ":";
        timerCoroutine = StartCoroutine(runTimer(60));
        
    }
	
	public void decreaseTime()
    {
        if(orderTime>0)
        {
            orderTime--;
            timerCoroutine = StartCoroutine(runTimer(60));
            transform.GetChild(2).GetComponent<Text>().text = orderTime + ":";
        }

        else
        {
            uiManagerFF.levelEndDueToTimeUpUM();
        }
    }

    public void stopTimeOfOrder()
    {
        stopTime = true;
        StopCoroutine(timerCoroutine);
    }

    public void increaseTimeOfOrder()
    {
        orderTime++;
        transform.GetChild(2).GetComponent<Text>().text = orderTime + ":";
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


        while (true)
        {
            // seconds takes the value before the decrement, so on the first pass it is 60 while 59
            // is shown.
            seconds = (int)(time--);

            //If time left is less than 4 secs then clock sound will be played
            if(isSoundOn && time < 4 && orderTime == 0)
            {
                clockSource.PlayOneShot(clockSound, 1);
            }

            if(time > 9)
            {
                transform.GetChild(3).GetComponent<Text>().text = time.ToString();
            }

            else
            {
                transform.GetChild(3).GetComponent<Text>().text = "0" + time.ToString();
            }

            if (stopTime)
            {
                yield break;
            }

            if (time == 0)
            {
                decreaseTime();
                yield break;
            }

            yield return new WaitForSeconds(1);
        }
    }

	// Update is called once per frame
	void Update () 
	{
	
	}
}
