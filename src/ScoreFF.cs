/*
 * Keeps a running score that starts from the value stored under highScoreFF and writes every
 * addition back there, so it carries over between sessions.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreFF : MonoBehaviour
{
    public UiManagerFF uiManagerff;

    public Animation scoreAnims;
    public int score;

    public string textAnim;

    public AudioClip addScoreSound;
    public AudioSource addScoreSource;

    public bool isSoundOn;

	// Use this for initialization
	void Start ()
    {
        textAnim = scoreAnims["Coin Bar"].name;
        score = PlayerPrefs.GetInt(Constants.highScoreFF, 0);
        transform.GetChild(1).GetComponent<Text>().text = score.ToString();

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

    public void addScore(int scoreOfOrder)
    {
        if (isSoundOn)
        {
            addScoreSource.PlayOneShot(addScoreSound, 1);
        }
        // For example, a stored 120 plus an order worth 30 saves and shows 150. The "Coin Bar"
        // clip name cached at Start plays on each addition.
        score = score + scoreOfOrder;
        PlayerPrefs.SetInt(Constants.highScoreFF, score);

        scoreAnims.Play(textAnim);
        showScore();
    }

    public void showScore()
    {
        transform.GetChild(1).GetComponent<Text>().text = score.ToString();
    }
}
