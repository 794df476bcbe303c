/*
 * Coordinates the scene's unlockable items. It owns the shared purchase dialogue and the name of
 * the item that opened it, finishes or cancels a purchase, applies the unlock-all purchase and
 * keeps FFGameManager's order range in step with how many items are bought. Items call into it
 * when clicked or bought, and it passes coin display, culling mask and glass refill requests on to
 * FFGameManager. The coin balance and every purchase flag live in PlayerPrefs, so activeGameObject
 * is the main state it holds between calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class UnlockThingsManagerFF : MonoBehaviour {

    public FFGameManager ffGameManager;
    /// <summary>
    /// Name of the item whose click opened the dialogue; clockOnOk matches it against the names in
    /// unlockThings.
    /// </summary>
    public string activeGameObject;
    public GameObject purchaseDialogue;

    public GameObject unlockEverythingButton;
    /// <summary>
    /// Ordered list of items; the order range depends on this order, since only the bought run at
    /// its start counts. Each entry needs an UnlockThingsFF.
    /// </summary>
    public GameObject[] unlockThings;
    /// <summary>
    /// Index 0 is the unlock-all button's unbought sprite and index 1 its bought sprite.
    /// </summary>
    public Sprite[] purchasedSprite;

    public AudioClip popDownSound;
    public AudioClip buttonSound;
    public AudioSource popDownSource;

    public bool isSoundOn;
    void Start()
    {
        int soundStatus = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (soundStatus == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

        // Once the unlock-all flag is stored, the button shows the bought sprite and stops
        // responding.
        if (PlayerPrefs.GetInt(Constants.purchaseEverything, 0) == 0)
        {
            unlockEverythingButton.GetComponent<Image>().sprite = purchasedSprite[0];
        }
        else
        {
            unlockEverythingButton.GetComponent<Image>().sprite = purchasedSprite[1];
            unlockEverythingButton.GetComponent<Button>().enabled = false;

        }
    }
    /// <summary>
    /// Calls unlockItem on the first entry whose ItemSpecifications name matches the given thing's.
    /// Because component names are GameObject names, this matches by object name. Grills are
    /// ignored, so for a grill the loop does nothing.
    /// </summary>
    public void unlockThing(GameObject thing)
    {
        for (int i = 0; i < unlockThings.Length; i++)
        {
            if(!thing.GetComponent<ItemSpecifications>().isGrill)
            {
                if (thing.GetComponent<ItemSpecifications>().name == unlockThings[i].GetComponent<ItemSpecifications>().name)
                {

                    unlockThings[i].GetComponent<UnlockThings>().unlockItem();
                    break;
                }
            }
            
        }
        
    }
    /// <summary>
    /// Marks every item as bought with its reveal already played, then applies the bought look to
    /// each; no coins are checked or spent.
    /// </summary>
    public void unlockEveryThing()
    {
        for (int i = 0; i < unlockThings.Length; i++)
        {

            PlayerPrefs.SetInt(unlockThings[i].name + " Animation PlayedFF", 1);
            PlayerPrefs.SetInt(unlockThings[i].name + " Purchased Unlocked", 1);

            unlockThings[i].GetComponent<UnlockThingsFF>().unlockItemsAfterPurchase();
        }
    }
    /// <summary>
    /// Reapplies the bought look for each item whose purchase flag is already stored.
    /// </summary>
    public void checkIfThingsAreUnlocked()
    {
        for (int i = 0; i < unlockThings.Length; i++)
        {
            unlockThings[i].GetComponent<UnlockThingsFF>().unlockItemsAfterPurchase();
        }
    }
    public void fillGlass(int glassNumber)
    {
        ffGameManager.placeGlassForRefillGM(glassNumber);
    }
    public void showCoinsUnT()
    {
        ffGameManager.showCoinsGm();
    }
    public void setCullingMaskOutOfParticlesUnT()
    {
        ffGameManager.setCullingMaskOutOfParticles();
    }
    public void assignRandomnumberToGameManager()
    {
        // With every item bought, every order can come.
        ffGameManager.randomNumberForSelectOrder = unlockThings[unlockThings.Length - 1].GetComponent<UnlockThingsFF>().randomNumberForOrder;
        // Example: entries with order values 3, 7 and 9 where only the first is bought give 3;
        // none bought gives 5; all bought keep the last value, 9. The list must not be empty.
        for (int i = 0; i < unlockThings.Length; i++)
        {
            if (!unlockThings[i].GetComponent<UnlockThingsFF>().isPurchased)
            {
                if (i > 0)
                {
                    ffGameManager.randomNumberForSelectOrder = unlockThings[i - 1].GetComponent<UnlockThingsFF>().randomNumberForOrder;

                }
                else
                {
                    ffGameManager.randomNumberForSelectOrder = 5;
                }
                break;
            }
        }
    }
   
    
    /// <summary>
    /// OK button of the purchase dialogue: restores normal time, closes the dialogue and buys the
    /// active item if the coins are enough and the item is Available.
    /// </summary>
    public void clockOnOk()
    {
        Time.timeScale = 1f;
        
        if (isSoundOn)
        {
            popDownSource.PlayOneShot(popDownSound, 1f);
        }

        Animation purchaseAnim = purchaseDialogue.GetComponent<Animation>();
        string popClip = purchaseAnim["Purchase Pop down shop"].name;
        purchaseAnim.Play(popClip);
        int careerCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        for (int i = 0; i < unlockThings.Length; i++)
        {
            if (unlockThings[i].name== activeGameObject)
            {
                // Price flags are tested in the order 50, 60, 100, 40, and the first set one
                // decides the price.
                if (unlockThings[i].GetComponent<UnlockThingsFF>().price50)
                {
                    if (careerCoins >= Constants.price50&&PlayerPrefs.GetInt(unlockThings[i].name + " Available", 0) == 1)
                    {
                        // The flag is stored before unlockItemsAfterPurchase, which changes
                        // nothing unless it reads 1. Example: a balance of 120 and a price of 60
                        // store 60.
                        PlayerPrefs.SetInt(unlockThings[i].name + " Purchased Unlocked", 1);
                        unlockThings[i].GetComponent<UnlockThingsFF>().unlockItemsAfterPurchase();
                        Debug.Log("Price 50 unlock");
						careerCoins -= Constants.price50;
						PlayerPrefs.SetInt (Constants.totalCoinsFF, careerCoins);
						showCoinsUnT ();
                    }
                }
                else if (unlockThings[i].GetComponent<UnlockThingsFF>().price60)
                {
                    if (careerCoins >= Constants.price60 && PlayerPrefs.GetInt(unlockThings[i].name + " Available", 0) == 1)
                    {
                        PlayerPrefs.SetInt(unlockThings[i].name + " Purchased Unlocked", 1);
                        unlockThings[i].GetComponent<UnlockThingsFF>().unlockItemsAfterPurchase();
                        Debug.Log("Price 60 unlock");
						careerCoins -= Constants.price60;
						PlayerPrefs.SetInt (Constants.totalCoinsFF, careerCoins);
						showCoinsUnT ();
                    }
                }
                else if (unlockThings[i].GetComponent<UnlockThingsFF>().price100)
                {
                    if (careerCoins >= Constants.price100 && PlayerPrefs.GetInt(unlockThings[i].name + " Available", 0) == 1)
                    {
                        PlayerPrefs.SetInt(unlockThings[i].name + " Purchased Unlocked", 1);
                        unlockThings[i].GetComponent<UnlockThingsFF>().unlockItemsAfterPurchase();
                        Debug.Log("Price 100 unlock");
						careerCoins -= Constants.price100;
						PlayerPrefs.SetInt (Constants.totalCoinsFF, careerCoins);
						showCoinsUnT ();
                    }
                }
                else if (unlockThings[i].GetComponent<UnlockThingsFF>().price40)
                {
                    if (careerCoins >= Constants.price40 && PlayerPrefs.GetInt(unlockThings[i].name + " Available", 0) == 1)
                    {
                        PlayerPrefs.SetInt(unlockThings[i].name + " Purchased Unlocked", 1);
                        unlockThings[i].GetComponent<UnlockThingsFF>().unlockItemsAfterPurchase();
                        Debug.Log("Price 40 unlock");
						careerCoins -= Constants.price40;
						PlayerPrefs.SetInt (Constants.totalCoinsFF, careerCoins);
						showCoinsUnT ();
                    }
                }

            }
        }
        // The mask is restored whether or not anything was bought, pairing with
        // setCullingMaskOutOfParticlesUnT from the click.
        ffGameManager.setBAckCullingMask();
    }
    /// <summary>
    /// Closes the dialogue without buying, with the same time, sound and mask reset as OK.
    /// </summary>
    public void clickOnNotNow()
    {
        Time.timeScale = 1f;
        
        if (isSoundOn)
        {
            popDownSource.PlayOneShot(popDownSound, 1f);
        }

        Animation purchaseAnim = purchaseDialogue.GetComponent<Animation>();
        string popClip = purchaseAnim["Purchase Pop down shop"].name;
        purchaseAnim.Play(popClip);
        ffGameManager.setBAckCullingMask();
    }
    /// <summary>
    /// Only plays the button sound; nothing is unlocked here.
    /// </summary>
    public void clickedOnPurchaseEverything()
    {
       
        if(isSoundOn)
        {
            popDownSource.PlayOneShot(buttonSound, 1f);
        }
    }
    /// <summary>
    /// Acts only on the unlock-all product id: stores the flag that Start reads, switches the
    /// button to its bought sprite, disables it and tells FFGameManager.
    /// </summary>
    public void PurchaseSuccessful(string sku)
    {
        if(sku.Equals("com.melrovik.highschool.girl.cooking.story.unlockall"))
        {
            PlayerPrefs.SetInt(Constants.purchaseEverything, 1);
            Debug.Log(PlayerPrefs.GetInt(Constants.purchaseEverything,0));
            unlockEverythingButton.GetComponent<Button>().enabled = false;
            unlockEverythingButton.GetComponent<Image>().sprite = purchasedSprite[1];
            unlockEverythingButton.GetComponent<Button>().enabled = false;
            ffGameManager.purchasedEverythingGM();
        }
    }
    /// <summary>
    /// A canceled purchase changes nothing.
    /// </summary>
    public void PurchaseCanceled(string sku)
    {

    }
    /// <summary>
    /// Adds 20 coins to the stored balance and refreshes the display, so 35 becomes 55.
    /// </summary>
    public void rewardUser()
    {
        int coins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        coins = coins + 20;
        PlayerPrefs.SetInt(Constants.totalCoinsFF, coins);
        ffGameManager.showCoinsGm();
    }
    // Update is called once per frame
    void Update()
    {
      
    }
}
