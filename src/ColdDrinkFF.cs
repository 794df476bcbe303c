/*
 * Animates a drink dispenser filling its glass. A pouring child flips its sprite every 0.1 seconds
 * while a coroutine raises the glass image's fill amount once per second. When filling ends, the
 * manager is told and passes the glass on. The glass can't be moved while it fills, and
 * fillOtherGlass restarts the whole cycle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ColdDrinkFF : MonoBehaviour {

	public ColdDrinkManagerFF coldDrinkManagerFF;
	public GameObject dumy;
	public GameObject glassToBeFilled;
	public bool isGlassFilled;
	public AudioClip drinkFillSound;
	public AudioSource drinkFillSource;
	public bool isSoundOn;


	void Start () {
		
		int soundStatus = PlayerPrefs.GetInt (Constants.soundSource, 1);

		if (soundStatus == Constants.trueValue) {
			
			isSoundOn = true;
		
		} else {
			
			isSoundOn = false;
		}
		fillingColdDrink ();
	}

	public void fillOtherGlass(){
		fillingColdDrink ();
	}
	public void fillingColdDrink(){
		transform.GetChild (0).gameObject.SetActive (Constants.trueBoolValue);
		if(isSoundOn){
			
			drinkFillSource.PlayOneShot (drinkFillSound, 1.0f);
		}
		isGlassFilled = false;
		transform.GetChild(1).GetComponent<Image>().fillAmount = 0f;
		glassToBeFilled.GetComponent<ItemDragFF> ().isMoveable = false;
		StartCoroutine(startFilling(Constants.glassFillingTime));
		startPouring1 ();
	}

	public void startPouring1(){
		
		transform.GetChild(0).GetComponent<Image>().sprite = transform.GetChild (0).GetComponent<PouringImages>().images[0];
		// Each tween's completion callback moves the loop on, so startPouring1 and startPouring2
		// take turns every 0.1 seconds. This goes on until startPouring2 sees isGlassFilled, which
		// the coroutine sets.
		LeanTween.scale (dumy, new Vector3 (1.0f, 1.0f, 1.0f), 0.1f).setOnComplete (startPouring2);

	}
	public void startPouring2(){
		
		if (isGlassFilled) {
			
			stopPouring ();

		}else {

				transform.GetChild(0).GetComponent<Image>().sprite =transform.GetChild (0).GetComponent<PouringImages>().images[1];
				LeanTween.scale (dumy, new Vector3 (1, 1, 1), 0.1f).setOnComplete (startPouring1);
		}
	}

	public void stopPouring(){
		
		transform.GetChild (0).gameObject.SetActive (Constants.falseBoolValue);

	}

	IEnumerator startFilling(float time){
		
		float ratioTofillGlass = 0f;
		// With a time of 3, the fill is set to 0, 1/3 and 2/3, one second apart. On the fourth
		// pass it is set to 1, time has reached 0, and the manager is told.
		float ratio2TofillGlass =  1f / time; 
		while (true) {
			
			transform.GetChild (1).GetComponent<Image> ().fillAmount = ratioTofillGlass;
			ratioTofillGlass += ratio2TofillGlass;
			if (time == 0f) {
				
				isGlassFilled = true;
				coldDrinkManagerFF.glassHasBeenFilled (this.gameObject);	
				break;
			}
			time--;
			yield return new WaitForSeconds (1f);
		}

	}
	void Update () {
	}
}
