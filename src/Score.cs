/*
 * Keeps the running score, loading and saving it under the highScore PlayerPrefs key and showing
 * it in child 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {


	public UiManager uiManager;
	public Animation scoreAnims;
	public int score;
	public string textAnim;
	public AudioClip addScoreSound;
	public AudioSource addScoreSource;
	public bool isSoundOn;
	// Use this for initialization
	void Start () {
		// The clip name is cached once here, and addScore replays that clip on every call.
		textAnim=scoreAnims["Coin Bar"].name;
		score = PlayerPrefs.GetInt (Constants.highScore, 0);
		this.transform.GetChild (0).GetComponent<Text> ().text = score.ToString ();
		int sound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (sound == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}
	}
	public void addScore(int scoreOfOrder)
	{
		
		if (isSoundOn) {
			addScoreSource.PlayOneShot (addScoreSound, 1.0F);
		}
		score = score + scoreOfOrder;
		// The stored value is overwritten with the running sum on every order; it is not compared
		// with any earlier best.
		PlayerPrefs.SetInt (Constants.highScore, score);
		scoreAnims.Play(textAnim);
		showScore ();
	}
	public void showScore()
	{
		
		this.transform.GetChild (0).GetComponent<Text> ().text = score.ToString ();
	}

}
