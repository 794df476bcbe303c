/*
 * Runs one lockable shop item: its unlock reveal, the coin purchase prompt and the look it takes
 * once bought. All progress is stored in PlayerPrefs under keys made of the GameObject's name plus
 * a fixed suffix. unlockItem or unlockPlates marks the item Available and, only the first time,
 * plays a reveal that shows a new label and starts a looping hand hint. A click on an Available
 * but unbought item fills the manager's shared purchase dialogue and records this item's name as
 * the active one. The manager's OK handler then sets the Purchased key and calls
 * unlockItemsAfterPurchase, where the price flags choose the branch and the child indices used.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

using UnityEngine.EventSystems;
/// <summary>
/// Children are found by position: for ordinary items child 0 is the item, child 1 an overlay whose
/// Image is destroyed on purchase, child 2 the hand hint and child 3 the new label. Hot dog plates
/// use children 4 to 6 and burger plates 6 to 8 for the same three roles.
/// </summary>
public class UnlockThingsFF : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Shared manager that owns the purchase dialogue, the coin deduction and the order range; it
    /// must be assigned in the scene.
    /// </summary>
    public UnlockThingsManagerFF unlockThingsManagerFF;

    /// <summary>
    /// In this file it is used only as the target of the 0.8 second tweens that pace the hand
    /// hint's sprite swaps.
    /// </summary>
    public GameObject dumy;
    /// <summary>
    /// Price tier flags; each branch chain acts on the first set flag in its own order, so an item
    /// should have just one set.
    /// </summary>
    public bool plates,price40,price50,price60,price100;


    /// <summary>
    /// Set by unlockItemsAfterPurchase; the manager reads it to decide how far the order range
    /// reaches.
    /// </summary>
    public bool isPurchased;
    /// <summary>
    /// Two frames of the hand hint, shown as index 0 then 1, so at least two entries are needed.
    /// </summary>
    public Sprite[] hands;
    /// <summary>
    /// Value handed to the game manager as the order range when this is the last bought entry in
    /// the manager's list.
    /// </summary>
    public int randomNumberForOrder;

    public AudioClip popUpSound;
    public AudioClip itemUnlockSound;
    public AudioClip itemAppear;

    public AudioSource popUpSource;

    /// <summary>
    /// Read once in Start from the sound setting, which defaults to on; later changes to the
    /// setting are not seen here.
    /// </summary>
    public bool isSoundOn;

    /// <summary>
    /// Once true, the hand hint loops stop at their next callback; it is set when the purchase
    /// prompt opens.
    /// </summary>
    public bool totrialOff;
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

    }
    /// <summary>
    /// Marks the item Available on every call, but plays the unlock sound and reveal only while the
    /// ' Animation PlayedFF' key is 0. That key is written before the coroutine starts, so a second
    /// call during the one second wait cannot start a second reveal.
    /// </summary>
    public void unlockItem()
    {
        if (PlayerPrefs.GetInt(transform.name+" Animation PlayedFF", 0) == 0)
        {
            if (isSoundOn)
            {
                popUpSource.PlayOneShot(itemUnlockSound, 1f);
            }

            PlayerPrefs.SetInt(transform.name + " Animation PlayedFF", 1);

            StartCoroutine(runUnlockItemAnimation(1));

        }

        PlayerPrefs.SetInt(transform.name + " Available", 1);

    }
    /// <summary>
    /// Plate form of unlockItem that picks the hot dog or burger reveal from PlatePlacementFF. A
    /// plate with neither flag is left as it is, neither Available nor revealed. The achievement
    /// check runs first on every call.
    /// </summary>
    public void unlockPlates()
    {
        checkAchievementunlocked();
        if (transform.GetComponent<PlatePlacementFF>().isHotDogPlate == true)
        {
			
            if (PlayerPrefs.GetInt(transform.name + " Animation PlayedFF", 0) == 0)
            {
                if (isSoundOn)
                {
                    popUpSource.PlayOneShot(itemUnlockSound, 1f);
                }

                PlayerPrefs.SetInt(transform.name + " Animation PlayedFF", 1);
                StartCoroutine(runHotDogPlateItemAnimation(1));
            }

            PlayerPrefs.SetInt(transform.name + " Available", 1);
        }
        else if (transform.GetComponent<PlatePlacementFF>().isBugerPlate == true)
        {
			
            if (PlayerPrefs.GetInt(transform.name + " Animation PlayedFF", 0) == 0)
            {

                if (isSoundOn)
                {
                    popUpSource.PlayOneShot(itemUnlockSound, 1f);
                }

                PlayerPrefs.SetInt(transform.name + " Animation PlayedFF", 1);
                StartCoroutine(runBurgerPlateItemAnimation(1));
            }

            PlayerPrefs.SetInt(transform.name + " Available", 1);
        }




    }
    /// <summary>
    /// Only logs once all seventeen listed keys equal 1; it changes no state, so it can be called
    /// any number of times.
    /// </summary>
    public void checkAchievementunlocked()
    {
        if (PlayerPrefs.GetInt("Vege Grid 3 Unlocked",0)==1&& PlayerPrefs.GetInt("Steak Grid 3 Unlocked", 0) == 1&& PlayerPrefs.GetInt("Steak Grid 4 Unlocked", 0) == 1&& PlayerPrefs.GetInt("Steak Grid 5 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Steak Grid 6 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Espetada Grill 2 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Espetada Grill 3 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Glass 1 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Glass 2 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Rice Bowl Unlocked", 0) == 1 && PlayerPrefs.GetInt("BBQ Unlocked", 0) == 1 && PlayerPrefs.GetInt("Potato Unlocked", 0) == 1 && PlayerPrefs.GetInt("Brocoly Unlocked", 0) == 1 && PlayerPrefs.GetInt("Corn Unlocked", 0) == 1 && PlayerPrefs.GetInt("Capsicum Unlocked", 0) == 1 && PlayerPrefs.GetInt("Steak 1 Unlocked", 0) == 1 && PlayerPrefs.GetInt("Steak 2 Unlocked", 0) == 1)
        {
            Debug.Log("Achievemnt 6 unlocked");
        }
    }
    /// <summary>
    /// Applies the bought look only when this item's ' Purchased Unlocked' key is 1, so it can be
    /// run for every item at once and leaves unbought ones as they are. Flags are tested in the
    /// order 100, 60, 40, 50.
    /// </summary>
    public void unlockItemsAfterPurchase()
    {
        // Tier 100 is handled as a grill: it is marked not filled, and child 1 is hidden and loses
        // its Image.
        if (price100 && PlayerPrefs.GetInt(transform.name + " Purchased Unlocked", 0) == 1)
        {
            isPurchased = true;
            transform.GetComponent<GrillFF>().isFilled = false;
            transform.GetChild(1).gameObject.SetActive(false);
            Destroy(transform.GetChild(1).GetComponent<Image>());
        }
        else if (price60 && PlayerPrefs.GetInt(transform.name + " Purchased Unlocked", 0) == 1)
        {
            // Tier 60 is a plate: it is marked as having no plate placed, its own Image is hidden
            // and the overlay child (4 for hot dog, 6 for burger) loses its Image.
            if (transform.GetComponent<PlatePlacementFF>().isHotDogPlate == true)
            {
                transform.GetComponent<PlatePlacementFF>().isPlatePlaced = false;
                transform.GetComponent<Image>().enabled = false;
                Destroy(transform.GetChild(4).GetComponent<Image>());
                isPurchased = true;
            }
            else if (transform.GetComponent<PlatePlacementFF>().isBugerPlate == true)
            {
                transform.GetComponent<PlatePlacementFF>().isPlatePlaced = false;
                transform.GetComponent<Image>().enabled = false;
                Destroy(transform.GetChild(6).GetComponent<Image>());
                isPurchased = true;
            }
        }
        else if (price40 && PlayerPrefs.GetInt(transform.name + " Purchased Unlocked", 0) == 1)
        {
				// Tier 40 hides child 0 and disables its Image, removes child 1's Image, then has
				// the manager recompute the order range.
				transform.GetChild (0).gameObject.SetActive (false);
				transform.GetChild (0).GetComponent<Image> ().color = new Color (255f, 255f, 255f, 255f);
				transform.GetChild (0).GetComponent<Image> ().enabled = false;
                Destroy(transform.GetChild(1).GetComponent<Image>());
            unlockThingsManagerFF.assignRandomnumberToGameManager();
            isPurchased = true;
        }
        else if (price50 && PlayerPrefs.GetInt(transform.name + " Purchased Unlocked", 0) == 1)
        {
            // Tier 50 resets child 0's tint and turns on dragging for it.
            transform.GetChild(0).GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
            transform.GetChild(0).GetComponent<ItemDragFF>().enabled = true;
            if (transform.GetChild(0).GetComponent<ItemSpecificationsFF>().isColdDrink)
            {
                // The child's tag names the glass to refill and must be an integer string, since
                // int.Parse throws on anything else.
                unlockThingsManagerFF.fillGlass(int.Parse(transform.GetChild(0).tag));
            }

            unlockThingsManagerFF.assignRandomnumberToGameManager();

            Destroy(transform.GetChild(1).GetComponent<Image>());
            // Plays the coin bar appearance, which happens only once per item because of its own
            // stored key.
            runAnimation();
            
            isPurchased = true;
        }
        
    }
    /// <summary>
    /// Uses a separate ' Purchased Unlocked Animation Played' key, so the clip and sound play only
    /// the first time this runs after purchase. Child 0 needs an Animation with a 'Coin Bar' clip.
    /// </summary>
    public void runAnimation()
    {
        if(PlayerPrefs.GetInt(transform.name + " Purchased Unlocked Animation Played", 0) == 0)
        {
            Animation shopAnim = transform.GetChild(0).GetComponent<Animation>();

            string shopClip = shopAnim["Coin Bar"].name;
            shopAnim.Play(shopClip);

            if (isSoundOn)
            {
                popUpSource.PlayOneShot(itemAppear, 1f);
            }
            PlayerPrefs.SetInt(transform.name + " Purchased Unlocked Animation Played", 1);
        }
        
    }
    /// <summary>
    /// Reacts only to items that are Available and not yet bought; clicks on locked or owned items
    /// do nothing.
    /// </summary>
    public void OnPointerClick(PointerEventData eventSystems)
    {
       

        if (PlayerPrefs.GetInt(transform.name + " Available", 0) == 1 && PlayerPrefs.GetInt(transform.name + " Purchased Unlocked", 0) == 0)
        {
            // The culling mask change made here is undone by setBAckCullingMask in both of the
            // manager's close handlers.
            unlockThingsManagerFF.setCullingMaskOutOfParticlesUnT();
            if (isSoundOn)
            {
                popUpSource.PlayOneShot(popUpSound, 1f);
            }

            unlockThingsManagerFF.purchaseDialogue.transform.parent.gameObject.SetActive(true);

            Animation purchaseAnim = unlockThingsManagerFF.purchaseDialogue.GetComponent<Animation>();

            string popClip = purchaseAnim["Purchase Pop up shop"].name;
            purchaseAnim.Play(popClip);
            // The balance only chooses the prompt text; the manager's OK handler checks the coins
            // again and deducts them. A balance equal to the price counts as enough.
            int careerCoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);

            if(price50)
            {
                if (careerCoins >= Constants.price50)
                {
                    
                   
                        unlockThingsManagerFF.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Unlock This Item By " + Constants.price50 + " Coins. Are You Sure Want To Purchase?";
                    

                }

                else
                {
                    unlockThingsManagerFF.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Unlock This Item By " + Constants.price50 + " Coins.You Don't Have Enough Coins";
                }

                // Stops the hand hint loop and hides the hand at child 2.
                totrialOff = true;
                transform.GetChild(2).gameObject.SetActive(false);
            }
            else if(price60)
            {
                if (careerCoins >= Constants.price60)
                {


                    unlockThingsManagerFF.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Unlock This Item By " + Constants.price60 + " Coins. Are You Sure Want To Purchase?";


                }

                else
                {
                    unlockThingsManagerFF.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Unlock This Item By " + Constants.price60 + " Coins.You Don't Have Enough Coins";
                }
                
                    // Plates keep their hand at child 5 for hot dog or child 7 for burger.
                    if (transform.GetComponent<PlatePlacementFF>().isHotDogPlate == true)
                    {
                        transform.GetChild(5).gameObject.SetActive(false);
                    }
                    else if (transform.GetComponent<PlatePlacementFF>().isBugerPlate == true)
                    {
                        transform.GetChild(7).gameObject.SetActive(false);
                    }
                
                totrialOff = true;
            }
            else if (price100)
            {
                if (careerCoins >= Constants.price100)
                {


                    unlockThingsManagerFF.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Unlock This Item By " + Constants.price100 + " Coins. Are You Sure Want To Purchase?";


                }

                else
                {
                    unlockThingsManagerFF.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Unlock This Item By " + Constants.price100 + " Coins.You Don't Have Enough Coins";
                }
                transform.GetChild(2).gameObject.SetActive(false);
                totrialOff = true;
            }
            else if(price40)
            {
                if (careerCoins >= Constants.price40)
                {


                    unlockThingsManagerFF.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Unlock This Item By " + Constants.price40 + " Coins. Are You Sure Want To Purchase?";


                }

                else
                {
                    unlockThingsManagerFF.purchaseDialogue.transform.GetChild(0).GetComponent<Text>().text = "You Can Unlock This Item By " + Constants.price40 + " Coins.You Don't Have Enough Coins";
                }
                transform.GetChild(2).gameObject.SetActive(false);
                totrialOff = true;
            }
           

            // The manager finds the item to buy by this name, so names in its list must differ.
            unlockThingsManagerFF.activeGameObject = transform.name;

        }
    }
    /// <summary>
    /// Shows hand frame 0, and after a 0.8 second tween calls the frame 1 step, which calls this
    /// again. This gives a 1.6 second cycle that runs until totrialOff is set.
    /// </summary>
    public void startTotorialOfThingUnlock()
    {
        if (!totrialOff)
        {
            transform.GetChild(2).GetComponent<Image>().sprite = hands[0];


            LeanTween.scale(dumy, new Vector3(1f, 1f, 1f), 0.8f).setOnComplete(TotorialOfThingUnlockHandImageChange);
        }
    }
    /// <summary>
    /// Second half of the hint loop; the totrialOff checks in both halves are what end it, leaving
    /// whichever frame was last shown.
    /// </summary>
    public void TotorialOfThingUnlockHandImageChange()
    {
        if (!totrialOff)
        {
            transform.GetChild(2).GetComponent<Image>().sprite = hands[1];


            LeanTween.scale(dumy, new Vector3(1f, 1f, 1f), 0.8f).setOnComplete(startTotorialOfThingUnlock);
        }
    }
    /// <summary>
    /// Plate form of the hint loop using child 5 or 7; a plate with neither flag starts no tween,
    /// so the loop ends.
    /// </summary>
    public void startTotorialOfThingUnlockPlates()
    {
        if (!totrialOff)
        {
            if (transform.GetComponent<PlatePlacementFF>().isHotDogPlate == true)
            {
                transform.GetChild(5).GetComponent<Image>().sprite = hands[0];
                LeanTween.scale(dumy, new Vector3(1f, 1f, 1f), 0.8f).setOnComplete(TotorialOfThingUnlockHandImageChangePlates);
            }
            else if (transform.GetComponent<PlatePlacementFF>().isBugerPlate == true)
            {
                transform.GetChild(7).GetComponent<Image>().sprite = hands[0];
                LeanTween.scale(dumy, new Vector3(1f, 1f, 1f), 0.8f).setOnComplete(TotorialOfThingUnlockHandImageChangePlates);
            }

        }
    }
    /// <summary>
    /// Frame 1 half of the plate loop, which hands back to startTotorialOfThingUnlockPlates.
    /// </summary>
    public void TotorialOfThingUnlockHandImageChangePlates()
    {
        if (!totrialOff)
        {
            if (transform.GetComponent<PlatePlacementFF>().isHotDogPlate == true)
            {
                transform.GetChild(5).GetComponent<Image>().sprite = hands[1];

                LeanTween.scale(dumy, new Vector3(1f, 1f, 1f), 0.8f).setOnComplete(startTotorialOfThingUnlockPlates);
            }
            else if (transform.GetComponent<PlatePlacementFF>().isBugerPlate == true)
            {
                transform.GetChild(7).GetComponent<Image>().sprite = hands[1];

                LeanTween.scale(dumy, new Vector3(1f, 1f, 1f), 0.8f).setOnComplete(startTotorialOfThingUnlockPlates);
            }
        }
    }
    /// <summary>
    /// After the given seconds (1 from unlockItem), shows the hand at child 2 and the label at
    /// child 3, plays the label's default clip and starts the hint loop.
    /// </summary>
    IEnumerator runUnlockItemAnimation(int time)
    {
        yield return new WaitForSeconds(time);

        this.transform.GetChild(2).gameObject.SetActive(true);
        this.transform.GetChild(3).gameObject.SetActive(true);

        Animation newTextAnim = this.transform.GetChild(3).GetComponent<Animation>();
        newTextAnim.Play();

        startTotorialOfThingUnlock();
    }
    /// <summary>
    /// Same reveal for hot dog plates, using children 5 and 6.
    /// </summary>
    IEnumerator runHotDogPlateItemAnimation(int time)
    {
        yield return new WaitForSeconds(time);

        this.transform.GetChild(5).gameObject.SetActive(true);
        this.transform.GetChild(6).gameObject.SetActive(true);

        Animation newTextAnim = this.transform.GetChild(6).GetComponent<Animation>();
        newTextAnim.Play();

        startTotorialOfThingUnlockPlates();
    }
    /// <summary>
    /// Same reveal for burger plates, using children 7 and 8.
    /// </summary>
    IEnumerator runBurgerPlateItemAnimation(int time)
    {
        yield return new WaitForSeconds(time);

        this.transform.GetChild(7).gameObject.SetActive(true);
        this.transform.GetChild(8).gameObject.SetActive(true);

        Animation newTextAnim = this.transform.GetChild(8).GetComponent<Animation>();
        newTextAnim.Play();

         startTotorialOfThingUnlockPlates();
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
