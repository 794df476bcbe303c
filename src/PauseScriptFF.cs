/*
 * Drives the pause dialogue. Opening it shows the panel, plays its pop-up and freezes time half a
 * second later. Resume undoes that, and home or restart load a scene. Sound is read once at Start
 * from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScriptFF : MonoBehaviour
{
    public UiManagerFF uiManagerff;

    public GameObject pauseDialogue;

    public AudioClip pausePopUpSound;
    public AudioClip pausePopDownSound;
    public AudioClip buttonClick;
    public AudioSource pauseSource;
    public bool isSoundOn;

    public Animation pauseAnimation;
    public string animType;

	// Use this for initialization
	void Start ()
    {
        GoogelAnalyticsFireBase.FireCustomSreenEvent("Pause");

        int sound = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (sound == 1)
        {
            isSoundOn = true;
        }

        else
        {
            isSoundOn = false;
        }

        pauseAnimation = pauseDialogue.GetComponent<Animation>();
    }

    public void pauseButtonClicked()
    {
        // GetInt returns 0 for a missing key, so the ad is scheduled unless RemoveAds was stored
        // as nonzero.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)  // ads
        {
            Invoke("AdsDelayCallback", 0.25f);
        }

        Debug.Log("pause");
        pauseDialogue.transform.parent.gameObject.SetActive(true);

        if (isSoundOn)
        {
            pauseSource.PlayOneShot(pausePopUpSound, 1);
        }
        animType = pauseAnimation["Pause Dialogue pop up"].name;
        pauseAnimation.Play(animType);
        // The freeze is delayed so that the pop-up animation and the 0.25 s ad callback, which
        // both run on scaled time, happen before timeScale reaches 0.
        Invoke("Wait", 0.5f);
    }

    void Wait()
    {
        Time.timeScale = 0;
    }

    void AdsDelayCallback()
    {
         AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
    }

    public void resumeButtonClicked()
    {
        Debug.Log("resume");
        // A resume within the half second would else be undone by the pending freeze.
        CancelInvoke("Wait");
        // Time restarts before the pop-down animation plays, because the legacy Animation does not
        // advance at timeScale 0.
        Time.timeScale = 1;

        pauseDialogue.transform.parent.gameObject.SetActive(false);

        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1);
        }

       animType = pauseAnimation["Pause Dialogue pop down"].name;
       pauseAnimation.Play(animType);

       Time.timeScale = 1;

       if (isSoundOn)
       {
           pauseSource.PlayOneShot(pausePopDownSound, 1);
       }
    }

    public void homeButtonClicked()
    {
        // Time.timeScale is global and stays set across LoadLevel, so it is set back to 1 before
        // build index 0 is loaded.
        Time.timeScale = 1;
        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1);
        }
        uiManagerff.setOldCullingMask();
        Application.LoadLevel(0);
    }

    public void reStartButtonClicked()
    {
        Time.timeScale = 1;
        uiManagerff.setOldCullingMask();
        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1);
        }

        Application.LoadLevel(1);
    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
