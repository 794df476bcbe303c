/*
 * Unlocks a single item or grill and remembers it in PlayerPrefs under keys built from the
 * object's name. unlockItem enables an item, with extra steps for bowls and the two glasses, and
 * unlockStove opens a grill. OnPointerClick opens the purchase dialogue on a locked grill and
 * records the grill's name in UnlockThingsManager, whose OK handler finishes the purchase.
 * checkAchievementunlocked only logs once every listed key is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

public class UnlockThings : MonoBehaviour,IPointerClickHandler {

	public UnlockThingsManager unlockThingsManager;
	public Sprite originalImage;
	public AudioClip popUpSound;
	public AudioClip itemUnlockSound;
	public AudioSource popUpSource;
	public bool isSoundOn;


	void Start () {
		// If the sound setting was never saved, the read returns 1.
		int soundStatus = PlayerPrefs.GetInt (Constants.soundSource, 1);

		if (soundStatus == Constants.trueValue) {

			isSoundOn = true;

		} else {

			isSoundOn = false;
		}
	}

    /// <summary>
    /// To Unlock bowl and other food ingredents
    /// </summary>
	public void unlockItem(){

		// This runs on every call, including restores from saved state, so a bowl requests its
		// tutorial each time it is unlocked.
		if (transform.GetComponent<ItemSpecifications> ().isBowl) {

			unlockThingsManager.startTotorialOfBowl ();
            transform.GetComponent<Bowl>().enabled = true;
		}
		// The "Animation Played" key makes the sound and unlock animation happen only once per
		// object name. Later calls, such as restores of saved unlocks, skip them.
		if (PlayerPrefs.GetInt (this.transform.name + " Animation Played", 0) == Constants.falseValue) {

			if (isSoundOn) {
				
				popUpSource.PlayOneShot (itemUnlockSound, 1.0f);
			}

			PlayerPrefs.SetInt (this.transform.name + " Animation Played", Constants.trueValue);
			StartCoroutine (runUnlockItemAnimation (1));
		}

		// Keys are the object name plus a suffix, for example "Potato Unlocked", so renaming an
		// object in the scene loses its saved state.
		PlayerPrefs.SetInt (this.transform.name + " Unlocked", Constants.trueValue);

		if (this.transform.name == "Glass 1" || this.transform.name == "Glass 2") {

			unlockThingsManager.checkGlaasIsFilled ();
		}

		// Puts back the item's real sprite at its native size and enables its ItemDrag component.
		transform.GetComponent<Image> ().sprite = originalImage;
		transform.GetComponent<Image> ().SetNativeSize ();
		transform.GetComponent<ItemDrag> ().enabled = true;

	}


    /// <summary>
    /// To unlock stove
    /// </summary>
	public void unlockStove(){

		// Espetada grills turn on the collider on their parent, while other grills turn on their
		// own. In both cases this object's Image is hidden.
		if (transform.GetComponent<Grill> ().espetadaGrill) {
			
			transform.GetComponent<Image> ().enabled = false;
			transform.parent.GetComponent<BoxCollider2D> ().enabled = true;

		} else {
			transform.GetComponent<Image> ().enabled = false;
			transform.GetComponent<BoxCollider2D> ().enabled = true;
		}

		PlayerPrefs.SetInt (this.transform.name + " Unlocked", Constants.trueValue);
	}

    /// <summary>
    /// Check the acheievemnt conditions.
    /// </summary>
	public void checkAchievementunlocked(){

		if (PlayerPrefs.GetInt ("Vege Grid 3 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Steak Grid 3 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Steak Grid 4 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Steak Grid 5 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Steak Grid 6 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Espetada Grill 2 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Espetada Grill 3 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Glass 1 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Glass 2 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Rice Bowl Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("BBQ Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Potato Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Brocoly Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Corn Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Capsicum Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Steak 1 Unlocked", 0) == Constants.trueValue &&
		   PlayerPrefs.GetInt ("Steak 2 Unlocked", 0) == Constants.trueValue) {

			Debug.Log ("Achievemnt 6 unlocked");

		}
	}



	public void OnPointerClick (PointerEventData eventSystems)
    {
        // Any tap on an espetada grill, locked or not, records that the espetada tutorial tap
        // happened.
        if (transform.GetComponent<ItemSpecifications>().isGrill && transform.GetComponent<Grill>().espetadaGrill)
        {
            PlayerPrefs.SetInt(Constants.tapOnEspetadaTotrial, Constants.trueValue);
        }
        // Only locked grills open the purchase dialogue. Taps on unlocked grills or on non-grill
        // items do nothing more here.
        if (transform.GetComponent<ItemSpecifications>().isGrill && PlayerPrefs.GetInt(this.transform.name + " Unlocked", 0) == Constants.falseValue)
        {

            unlockThingsManager.setCullingMaskOutOfParticlesUnT();
            if (isSoundOn){
			
				popUpSource.PlayOneShot (popUpSound, 1.0f);
			}
			unlockThingsManager.purchaseDialogue.transform.parent.gameObject.SetActive (true);
			Animation myanim = unlockThingsManager.purchaseDialogue.GetComponent<Animation> ();
			string animtext = myanim ["Purchase Pop up"].name;
			myanim.Play (animtext);
			// This message only informs the player. The coin check is done again, and the coins
			// are spent, in UnlockThingsManager.clockOnOk.
			int totalCoins = PlayerPrefs.GetInt (Constants.totalCoins, 0);
			if (transform.GetComponent<Grill> ().vegiGrill) {
				
				if (totalCoins >= Constants.priceOfVegiStove) {

					unlockThingsManager.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Purchase This Grill By " + Constants.priceOfVegiStove.ToString () + " Coins. Are You Sure Want To Purchase?";
				} else {
					unlockThingsManager.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Purchase This Grill By " + Constants.priceOfVegiStove.ToString () + " Coins.You Don't Have Enough Coins";
				}
			} else {
				if (totalCoins >= Constants.priceOfMeatStove) {

					unlockThingsManager.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Purchase This Grill By " + Constants.priceOfMeatStove.ToString () + " Coins. Are You Sure Want To Purchase?";
				} else {
					unlockThingsManager.purchaseDialogue.transform.GetChild (0).GetComponent<Text> ().text = "You Can Purchase This Grill By " + Constants.priceOfMeatStove.ToString () + " Coins.You Don't Have Enough Coins";
				}
			}

			// clockOnOk finds the grill to buy by this name, so it must be set before the
			// dialogue's OK is pressed.
			unlockThingsManager.activeGameObject = this.transform.name;
		}

	}

	IEnumerator runUnlockItemAnimation(int time){
		// After the delay, shows the parent's second child and plays its default animation, then
		// plays this object's "Coin Bar" clip.
		yield return new WaitForSeconds (time);
		this.transform.parent.GetChild (1).gameObject.SetActive (Constants.trueBoolValue);
		Animation textAnimation = this.transform.parent.GetChild (1).GetComponent<Animation> ();
		textAnimation.Play ();
		Animation animation = this.transform.GetComponent<Animation> ();
		string animText = animation ["Coin Bar"].name;
		animation.Play (animText);
	}
	void Update () {
	}
}
