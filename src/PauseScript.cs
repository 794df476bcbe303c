/*
 * Drives the pause dialogue. Pausing changes the culling mask through UiManager and plays the
 * pop-up clip. Resume, home and restart set the time scale back to 1 and restore the old mask
 * before they act.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	public UiManager uiManager;
	public GameObject pauseDialogue;
	public AudioClip pausePopUpSound;
	public AudioClip pausePopDownSound;
	public AudioClip buttonClick;
	public AudioSource pauseSource;
	public bool isSoundOn;
	public Animation pauseAnimation;
	public string animType;
	// Use this for initialization
	void Start () {
		int sound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (sound == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}
		pauseAnimation = pauseDialogue.GetComponent<Animation> ();
	
	}

	public void pauseButtonClicked()
	{
		if (isSoundOn) {
			pauseSource.PlayOneShot (pausePopUpSound, 1.0F);
		}
		uiManager.setCullingMaskOutOfParticles ();
		animType=	pauseAnimation["Pause Dialogue pop up"].name;
		
		// The dialogue's parent is activated before Play, because an Animation on an inactive
		// object does not run.
		pauseDialogue.transform.parent.gameObject.SetActive(true);
		
		
		pauseAnimation.Play(animType);
	
	}
	public void resumeButtonClicked()
	{
		Time.timeScale = 1;
		if (isSoundOn) {
			pauseSource.PlayOneShot (buttonClick, 1.0F);
		}
		uiManager.setOldCullingMask ();
		animType=	pauseAnimation["Pause Dialogue pop down"].name;
		
	
		pauseAnimation.Play(animType);
		
		if (isSoundOn) {
			pauseSource.PlayOneShot (pausePopDownSound, 1.0F);
		}

	}
	public void homeButtonClicked()
	{
		// Time.timeScale is static and survives scene loads, so it is reset to 1 before loading
		// scene 0 here, or scene 1 in restart.
		Time.timeScale = 1;
		if (isSoundOn) {
			pauseSource.PlayOneShot (buttonClick, 1.0F);
		}
		uiManager.setOldCullingMask ();
		Application.LoadLevel(0);
	}
	public void reStartButtonClicked()
	{
		Time.timeScale = 1;
		uiManager.setOldCullingMask ();
		if (isSoundOn) {
			pauseSource.PlayOneShot (buttonClick, 1.0F);
		}
		Application.LoadLevel(1);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
