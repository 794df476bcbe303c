/*
 * Coordinates unlocking across the entries in unlockThings and forwards tutorial, coin display and
 * culling-mask requests to GameManager. unlockEveryThing and checkIfThingsAreUnlocked treat
 * indices 0 to 9 as items and 10 to 16 as grills, so the array needs at least 17 entries in that
 * order. The purchase dialogue opened by UnlockThings.OnPointerClick is closed by clockOnOk or by
 * clickOnNotNow. clockOnOk buys the grill named in activeGameObject if it is affordable and still
 * locked; clickOnNotNow only closes the dialogue.
 */
using UnityEngine;

public class UnlockThingsManager : MonoBehaviour {

    public GameManager gameManager;
    public string activeGameObject;
    public GameObject purchaseDialogue;
    public GameObject[] unlockThings;
    public AudioClip popDownSound;
    public AudioSource popDownSource;
    public bool isSoundOn;


    void Start()
    {

        int soundStatus = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (soundStatus == Constants.trueValue)
        {

            isSoundOn = true;

        }
        else
        {

            isSoundOn = false;
        }
    }

    /// <summary>
    /// Unclock thing.
    /// </summary>
    /// <param name="thing">Thing.</param>
    public void unlockThing(GameObject thing)
    {

        // Grills are never unlocked here. The first non-grill entry whose object name matches
        // thing's name is unlocked, and the search stops.
        for (int i = 0; i < unlockThings.Length; i++)
        {

            if (!thing.GetComponent<ItemSpecifications>().isGrill && thing.GetComponent<ItemSpecifications>().name == unlockThings[i].GetComponent<ItemSpecifications>().name)
            {

                unlockThings[i].GetComponent<UnlockThings>().unlockItem();
                break;

            }
        }
    }

    public void startTotorialOfBowl()
    {

        gameManager.startTotorialOfBowlGM();
    }

    public void unlockEveryThing()
    {
        int itemToCreate;
        //create items
        for (itemToCreate = 0; itemToCreate < 10; itemToCreate++)
        {
            unlockThings[itemToCreate].GetComponent<UnlockThings>().unlockItem();
        }
        //creae stove
        for (; itemToCreate < 17; itemToCreate++)
        {
            unlockThings[itemToCreate].GetComponent<UnlockThings>().unlockStove();
        }
    }

    public void checkIfThingsAreUnlocked()
    {
        // Restores saved state: each entry whose "<name> Unlocked" key is set is unlocked again by
        // the same method a fresh unlock uses.
        for (int i = 0; i < 10; i++)
        {
            if (PlayerPrefs.GetInt(unlockThings[i].name + " Unlocked", 0) == Constants.trueValue)
            {
                unlockThings[i].GetComponent<UnlockThings>().unlockItem();
            }
        }
        //create stove
        for (int i = 10; i < 17; i++)
        {
            if (PlayerPrefs.GetInt(unlockThings[i].name + " Unlocked", 0) == Constants.trueValue)
            {
                unlockThings[i].GetComponent<UnlockThings>().unlockStove();
            }

        }
        int unnockItemNumberOnDrag = PlayerPrefs.GetInt("unlockItemNumber", 0);
        if (unnockItemNumberOnDrag >= 17)
        {
        }
    }

	public void checkGlaasIsFilled(){
		
		gameManager.checkGlassIsFilled ();
	}

	public void showCoinsUnT(){
		
		gameManager.showCoinsGm ();
	}
	public void setCullingMaskOutOfParticlesUnT(){
		
		gameManager.setCullingMaskOutOfParticles ();

	}
	public void clockOnOk(){
		
		if (isSoundOn){
			
			popDownSource.PlayOneShot (popDownSound, 1.0f);
		}

		Animation myanim = purchaseDialogue.GetComponent<Animation>();
		string animtext = myanim ["Purchase Pop down"].name;
		myanim.Play(animtext);
		int totalCoins = PlayerPrefs.GetInt (Constants.totalCoins, 0);
		// Matches by object name against activeGameObject, which was set when the grill was
		// tapped.
		for (int i = 0; i < unlockThings.Length; i++) {
			if (unlockThings [i].name == activeGameObject) {
				// Vegetable grills cost priceOfVegiStove and every other grill costs
				// priceOfMeatStove. A purchase needs enough coins and a grill that is still
				// locked. For example, if the coins equal the price, the grill unlocks and the
				// balance becomes 0.
				if (unlockThings [i].GetComponent<Grill> ().vegiGrill) {
					if (totalCoins >= Constants.priceOfVegiStove && PlayerPrefs.GetInt (unlockThings [i].name + " Unlocked", 0) == Constants.falseValue) {
						unlockThings [i].GetComponent<UnlockThings> ().unlockStove ();
						totalCoins -= Constants.priceOfVegiStove;
						PlayerPrefs.SetInt (Constants.totalCoins, totalCoins);
						// Saves the reduced balance, then asks GameManager to refresh the coin
						// display.
						showCoinsUnT ();
						PlayerPrefs.SetInt (unlockThings [i].name + " Unlocked", Constants.trueValue);
					}
				} else if (totalCoins >= Constants.priceOfMeatStove && PlayerPrefs.GetInt (unlockThings [i].name + " Unlocked", 0) == Constants.falseValue) {
					unlockThings [i].GetComponent<UnlockThings> ().unlockStove ();
					PlayerPrefs.SetInt (unlockThings [i].name + " Unlocked", Constants.trueValue);
					totalCoins -= Constants.priceOfMeatStove;
					PlayerPrefs.SetInt (Constants.totalCoins, totalCoins);
					showCoinsUnT ();
				}
			}
		}
		// The culling mask is restored whether or not a purchase happened.
		gameManager.setBAckCullingMask ();
	}

	public void clickOnNotNow(){
		
		if (isSoundOn){
			
			popDownSource.PlayOneShot (popDownSound, 1.0f);
		}

		Animation myanim = purchaseDialogue.GetComponent<Animation>();
		string animtext = myanim ["Purchase Pop down"].name;
		myanim.Play(animtext);
		// Same closing steps as clockOnOk, but without buying.
		gameManager.setBAckCullingMask ();

	}
	void Update () {
	}
}
