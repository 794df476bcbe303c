/*
 * Runs the fryer. A tap starts a batch only when the fryer is idle and the game manager reports
 * that fries can be cooked; it then shows the cooking images and starts a one-second timer that
 * fades in the cooked image. When time runs out, the basket gets the cooked sprite and the game
 * manager is told. friesPlaced, reached through the game manager, resets the fryer for the next
 * batch.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;

public class FriesFF : MonoBehaviour, IPointerClickHandler
{
    public FFGameManager ffGameManager;

	/// <summary>
	/// Alpha of the cooked image, reset to 0 per batch and raised by 0.1 each tick.
	/// </summary>
	public float opacityOfImageChange;

	public Sprite[] fries;

	public bool isCooking;

	public AudioClip itemPlaceSound;

	public AudioClip cookedFries;

	public AudioSource itemPlaceSource;

	public bool isSoundOn;
    void Start()
    {
	
        transform.GetChild(1).GetComponent<Image>().enabled = true;
		if (PlayerPrefs.GetInt(Constants.soundSource,1) == 1) {
			isSoundOn = true;
		}
		else {
			isSoundOn = false;
		}
		// Child 4 is hidden for good once the fryer has ever been tapped, as saved in PlayerPrefs.
		if (PlayerPrefs.GetInt(Constants.tappedOnFryer, 0) == 1)
		{
			transform.GetChild(4).gameObject.SetActive(false);
		}
    }

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!isCooking && ffGameManager.canCookFriesGM())
		{
			if (isSoundOn) {
				itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);
			}
			isCooking = true;
			opacityOfImageChange = 0f;
			transform.GetChild(1).GetComponent<Image>().enabled = false;
			transform.GetChild(2).GetComponent<Image>().enabled = true;
			transform.GetChild(3).gameObject.SetActive(true);
			tappedOnItems();
			// Scaling is turned off while cooking and turned back on in friesPlaced.
			GetComponent<TransitionScale>().enabled = false;
			StartCoroutine(startFriesCooking(Constants.cookingfTimeOfFries));
			Invoke("RemoveGuide", 1.5f);
		}
	}
	/// <summary>
	/// Hides the guide and marks it done the first time fries are started, 1.5 seconds after the
	/// tap.
	/// </summary>
	private void RemoveGuide()
	{
		if (PlayerPrefs.GetInt("TComplete") == 0)
		{
			GuideController.Instance.gameObject.SetActive(false);
			PlayerPrefs.SetInt("TComplete", 1);
		}
	}

	public void firesCooked()
	{
		if (isSoundOn) {
			itemPlaceSource.PlayOneShot (cookedFries, 1f);
		}
		transform.GetChild(0).GetChild(0).GetComponent<Image>().color = new Color(255, 255, 255, 0f);
		transform.GetChild(0).GetComponent<Image>().sprite = fries[1];
		ffGameManager.friesCookedGM();
	}

	public void friesPlaced()
	{
		transform.GetChild(1).GetComponent<Image>().enabled = true;
		transform.GetChild(2).GetComponent<Image>().enabled = false;
		transform.GetChild(3).gameObject.SetActive(false);
		transform.GetChild(0).GetComponent<Image>().sprite = fries[0];
		isCooking = false;
		GetComponent<TransitionScale>().enabled = true;
	}

	public void changeOpcityOfCookImage()
	{
		opacityOfImageChange += 0.1f;
		Color color = transform.GetChild(0).GetChild(0).GetComponent<Image>().color;
		color.a = opacityOfImageChange;
		transform.GetChild(0).GetChild(0).GetComponent<Image>().color = color;
	}

	public void tappedOnItems()
	{
		if (PlayerPrefs.GetInt(Constants.tappedOnFryer, 0) == 0)
		{
			PlayerPrefs.SetInt(Constants.tappedOnFryer, 1);
			transform.GetChild(4).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Alpha is raised before the zero check, so a cooking time of 5 seconds gives 6 raises and
	/// ends at 0.6 alpha after 5 seconds.
	/// </summary>
	private IEnumerator startFriesCooking(float time)
	{
		while (true)
		{
			changeOpcityOfCookImage();
			if (time == 0f)
			{
				break;
			}
			yield return new WaitForSeconds(1f);
			time -= 1f;
		}
		firesCooked();
	}

	private void Update()
	{
	}
}
