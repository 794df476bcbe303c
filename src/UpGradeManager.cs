/*
 * Runs the store screen, where the player spends saved coins on three-step upgrades for four
 * equipment items and four ingredients. Each item's current step and the coin total are kept in
 * PlayerPrefs. Start first redraws the price labels, green dots and upgrade buttons from those
 * saved steps. The two purchase methods then check an item's step, deduct that step's price, save
 * the next step and redraw the same widgets. The public methods are meant for UI buttons:
 * purchases take a string item name, and the others switch tabs, open popups, request ads or
 * forward in-app purchases.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every upgrade follows one pattern: a step value from 0 to 3 in PlayerPrefs, a price array, a
/// price label, three dot images and a button hidden at step 3.
/// </summary>
public class UpGradeManager : MonoBehaviour {
    /// <summary>
    /// Panels for the two store tabs. MenuClick and Start keep only one of them active.
    /// </summary>
    public  GameObject equipmentMenu;
    public  GameObject ingredientMenu;

    /// <summary>
    /// Each label shows the price of the item's next step and is set to empty once the third step
    /// is bought.
    /// </summary>
    public Text burgerPrice;
    public Text hotDogPrice;
    public Text juicePrice;
    public Text friesPrice;
    public Text grillPrice;
    public Text juiceMachinePRice;
    public Text platePrice;
    public Text friesMachinePrice;
    /// <summary>
    /// Element n is the price of moving from step n to step n+1. Indices 0, 1 and 2 are all read,
    /// so each array needs at least three entries. Elements 1 and 2 also serve as the label text
    /// after a step is bought.
    /// </summary>
    public int[] burgerUpdatePrices;
    public int[] hotDogUpdatePrices;
    public int[] juiceUpdatePrices;
    public int[] firesUpdatePrices;
    public int[] grillUpdatePrices;
    public int[] juiceMachineUpdatePrices; 
    public int[] platePrices;             
    public int[] friesMachinePrices;
    
    /// <summary>
    /// Each button is hidden when its item reaches step 3, both during a purchase and when the
    /// store is restored at Start.
    /// </summary>
    public GameObject burgerUpgradeButton;
    public GameObject hotDogUpgradeButton;
    public GameObject juiceUpgradeButton;
    public GameObject firesUpgradeButton;
    public GameObject grillUpgradeButton;
    public GameObject juiceMachineUpgradeButton;
    public GameObject plateUpgradeButton;
    public GameObject friesUpgradeButton;
    /// <summary>
    /// Panel shown whenever a purchase request falls through every step check. OkButton hides it.
    /// </summary>
    public GameObject enoughCoins;

    /// <summary>
    /// Dot i turns green once step i+1 has been bought, so each array needs at least three images.
    /// Dots never turn green on their own, so their sprite in the scene is the look for a step not
    /// yet bought.
    /// </summary>
    public Image[] burgerUpgradeDots;
    public Image[] hotDogUpgradeDots;
    public Image[] juiceUpgradeDots;
    public Image[] friesUpgradeDots;
    public Image[] grillUpgradeDOts;
    public Image[] juiceMachineUpgradeDots;
    public Image[] plateUpgradeDots;
    public Image[] friesMachineUpgradeDots;
    public Sprite greenDotSprite;
    /// <summary>
    /// In-app purchase popup, opened by ShowInAppPopUp and closed by CloseInAppPopUp.
    /// </summary>
    public GameObject inaapPopup;

	void OnEnable(){
	}
	/// <summary>
	/// Reads the stored coin total, adds 50 and writes it back, then refreshes the on-screen total.
	/// A missing key reads as 0, so the first reward leaves exactly 50 coins.
	/// </summary>
	public void RewardAfterVideo(){
		PlayerPrefs.SetInt (Constants.totalCoinsFF, PlayerPrefs.GetInt (Constants.totalCoinsFF) + 50);
		// The coin counter is the Text on the first child of the first child of the CoinsFF
		// instance. Every coin change in this class refreshes the counter through this same path,
		// and always after the new total is saved.
		CoinsFF.Instance.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetInt (Constants.totalCoinsFF).ToString ();
	}
	// Use this for initialization
	void Start () {
        // Reports a "Store" screen event through the analytics helper before the UI is set up.
        GoogelAnalyticsFireBase.FireCustomSreenEvent("Store");
        // The store always opens on the equipment tab, whichever tab was showing when it was last
        // closed.
        equipmentMenu.SetActive(true);
        ingredientMenu.SetActive(false);

        // Restores labels, dots and buttons from the saved steps so the screen matches earlier
        // purchases rather than the scene defaults. Both calls run before any button can trigger a
        // purchase.
        EquipmentStartUpGradeController();
        IngredientStartUpGradeController();
        // Hides the popup in case it was left active in the scene.
        enoughCoins.SetActive(false);
        
    }

    /// <summary>
    /// "E" shows the equipment tab and "I" shows the ingredient tab. Any other string changes
    /// nothing.
    /// </summary>
    public  void MenuClick(string menuName)
    {
        if (menuName == "E")
        {
            equipmentMenu.SetActive(true);
            ingredientMenu.SetActive(false);
        }
        else if (menuName == "I")
        {
            equipmentMenu.SetActive(false);
            ingredientMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Buys the next step of an equipment item. The name must be exactly "Grill", "Juice Machine",
    /// "Plate" or "Fires Machine". Any other name matches no case and returns without showing the
    /// popup. Each case checks the saved step and the coin total together, so a step is only bought
    /// when the player can afford that step's price.
    /// </summary>
    public void EquipmentUpgradeItems(string itemName)
    {
        switch (itemName)
        {
            case "Grill":
                // Worked example: grillUpdatePrices {100, 200, 300} with 250 coins at step 0. This
                // branch runs, leaving 150 coins, step 1, a label of 200 and dot 0 green. The next
                // click needs 200 against 150, so it reaches the else branch and shows the popup.
                if ((PlayerPrefs.GetInt("GrillUpgrade") == 0) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= grillUpdatePrices[0]))
                {
                    PlayerPrefs.SetInt("GrillUpgrade", 1);
                    // The total is read again here rather than cached, so the deduction uses the
                    // value saved at this moment.
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[0]));
                    // After buying step 1 the label advances to the price of step 2, which is
                    // element 1.
                    grillPrice.text = grillUpdatePrices[1].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    grillUpgradeDOts[0].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("GrillUpgrade") == 1) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= grillUpdatePrices[1]))
                {
                    PlayerPrefs.SetInt("GrillUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[1]));
                    grillPrice.text = grillUpdatePrices[2].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    grillUpgradeDOts[0].sprite = greenDotSprite;
                    grillUpgradeDOts[1].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("GrillUpgrade") == 2) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= grillUpdatePrices[2]))
                {
                    PlayerPrefs.SetInt("GrillUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[2]));
                    grillPrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    grillUpgradeButton.SetActive(false);
                    grillUpgradeDOts[0].sprite = greenDotSprite;
                    grillUpgradeDOts[1].sprite = greenDotSprite;
                    grillUpgradeDOts[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;

            // The key "JuiceMahineUpgrade" must be spelled the same here and in
            // EquipmentStartUpGradeController, or purchases and restores would use different saved
            // values.
            case "Juice Machine":

                if ((PlayerPrefs.GetInt("JuiceMahineUpgrade") == 0) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceMachineUpdatePrices[0]))
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[0]));
                    juiceMachinePRice.text = juiceMachineUpdatePrices[1].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("JuiceMahineUpgrade") == 1) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceMachineUpdatePrices[1]))
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[1]));
                    juiceMachinePRice.text = juiceMachineUpdatePrices[2].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[1].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("JuiceMahineUpgrade") == 2) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceMachineUpdatePrices[2]))
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[2]));
                    // Final juice machine step: the label is emptied, the button hidden and all
                    // three dots set green.
                    juiceMachinePRice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceMachineUpgradeButton.SetActive(false);
                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[1].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;

            // Plate uses the key "PlateUpgrade" and the platePrices array, with the same
            // three-step ladder.
            case "Plate":

                if ((PlayerPrefs.GetInt("PlateUpgrade") == 0) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= platePrices[0]))
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[0]));
                    platePrice.text = platePrices[1].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    plateUpgradeDots[0].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("PlateUpgrade") == 1) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= platePrices[1]))
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[1]));
                    platePrice.text = platePrices[2].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    plateUpgradeDots[0].sprite = greenDotSprite;
                    plateUpgradeDots[1].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("PlateUpgrade") == 2) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= platePrices[2]))
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[2]));
                    platePrice.text = string.Empty;
                    // Here the button is hidden before the coin counter refresh. Both effects land
                    // in the same call, so the order has no visible effect.
                    plateUpgradeButton.SetActive(false);
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    plateUpgradeDots[0].sprite = greenDotSprite;
                    plateUpgradeDots[1].sprite = greenDotSprite;
                    plateUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;

            // The button name "Fires Machine" maps to the key "FriesMachineUpgrade", the
            // friesMachinePrices array and the friesUpgradeButton object.
            case "Fires Machine":

                if ((PlayerPrefs.GetInt("FriesMachineUpgrade") == 0) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[0]))
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[0]));
                    friesMachinePrice.text = friesMachinePrices[1].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("FriesMachineUpgrade") == 1) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[1]))
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[1]));
                    friesMachinePrice.text = friesMachinePrices[2].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                    friesMachineUpgradeDots[1].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("FriesMachineUpgrade") == 2) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[2]))
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[2]));
                    friesMachinePrice.text = string.Empty;
                    // The final step hides friesUpgradeButton. EquipmentStartUpGradeController
                    // also hides it when the saved step is 3.
                    friesUpgradeButton.SetActive(false);
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                    friesMachineUpgradeDots[1].sprite = greenDotSprite;
                    friesMachineUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
        }

    }

    /// <summary>
    /// Buys the next step of an ingredient. The name must be exactly "Burger", "HotDog", "Juice" or
    /// "Fries", and other names do nothing. The step checks, deduction, label advance and dot
    /// marking follow the same pattern as EquipmentUpgradeItems.
    /// </summary>
    public void IngredientUpgradeItems(string itemName)
    {
        switch (itemName)
        {
            case "Burger":

                // Step 0 also covers a player who has never bought a burger upgrade, because a
                // missing key reads as 0.
                if ((PlayerPrefs.GetInt("BurgerUpgrade") == 0) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[0]))
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[0]));
                    burgerPrice.text = burgerUpdatePrices[1].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    burgerUpgradeDots[0].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("BurgerUpgrade") == 1) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[1]))
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[1]));
                    burgerPrice.text = burgerUpdatePrices[2].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    burgerUpgradeDots[0].sprite = greenDotSprite;
                    burgerUpgradeDots[1].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("BurgerUpgrade") == 2) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[2]))
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[2]));
                    burgerPrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    burgerUpgradeButton.SetActive(false);
                    burgerUpgradeDots[0].sprite = greenDotSprite;
                    burgerUpgradeDots[1].sprite = greenDotSprite;
                    burgerUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;

            case "HotDog":

                if ((PlayerPrefs.GetInt("HotDogUpgrade") == 0) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[0]))
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[0]));
                    hotDogPrice.text = hotDogUpdatePrices[1].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("HotDogUpgrade") == 1) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[1]))
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[1]));
                    hotDogPrice.text = hotDogUpdatePrices[2].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                    hotDogUpgradeDots[1].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("HotDogUpgrade") == 2) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[2]))
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[2]));
                    hotDogPrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    hotDogUpgradeButton.SetActive(false);
                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                    hotDogUpgradeDots[1].sprite = greenDotSprite;
                    hotDogUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;

            // Juice uses the key "JuiceUpgrade", separate from the juice machine's key, so the two
            // upgrades advance independently.
            case "Juice":

                if ((PlayerPrefs.GetInt("JuiceUpgrade") == 0) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceUpdatePrices[0]))
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[0]));
                    juicePrice.text = juiceUpdatePrices[1].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceUpgradeDots[0].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("JuiceUpgrade") == 1) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceUpdatePrices[1]))
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[1]));
                    juicePrice.text = juiceUpdatePrices[2].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceUpgradeDots[0].sprite = greenDotSprite;
                    juiceUpgradeDots[1].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("JuiceUpgrade") == 2) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceUpdatePrices[2]))
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[2]));
                    juicePrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceUpgradeButton.SetActive(false);
                    juiceUpgradeDots[0].sprite = greenDotSprite;
                    juiceUpgradeDots[1].sprite = greenDotSprite;
                    juiceUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;

            // Fries reads prices from firesUpdatePrices and hides firesUpgradeButton on the last
            // step. Its dots are friesUpgradeDots, separate from the fries machine dots.
            case "Fries":

                if ((PlayerPrefs.GetInt("FriesUpgrade") == 0) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= firesUpdatePrices[0]))
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 1);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[0]));
                    friesPrice.text = firesUpdatePrices[1].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesUpgradeDots[0].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("FriesUpgrade") == 1) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= firesUpdatePrices[1]))
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 2);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[1]));
                    friesPrice.text = firesUpdatePrices[2].ToString();
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesUpgradeDots[0].sprite = greenDotSprite;
                    friesUpgradeDots[1].sprite = greenDotSprite;
                }
                else if ((PlayerPrefs.GetInt("FriesUpgrade") == 2) && (PlayerPrefs.GetInt(Constants.totalCoinsFF) >= firesUpdatePrices[2]))
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 3);
                    PlayerPrefs.SetInt(Constants.totalCoinsFF, (PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[2]));
                    friesPrice.text = string.Empty;
                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    firesUpgradeButton.SetActive(false);
                    friesUpgradeDots[0].sprite = greenDotSprite;
                    friesUpgradeDots[1].sprite = greenDotSprite;
                    friesUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
        }    

    }

    /// <summary>
    /// Rebuilds the four equipment widgets from saved steps. Each step value gets the same label
    /// text, dots and button state that a purchase of that step leaves behind. Step 0 or a missing
    /// key changes nothing, so the scene's labels are what show the first price.
    /// </summary>
    void EquipmentStartUpGradeController()
    {
        // Worked example: GrillUpgrade saved as 2 sets the label to grillUpdatePrices[2] and turns
        // dots 0 and 1 green, leaving the button visible.
        if (PlayerPrefs.GetInt("GrillUpgrade") == 1)
        {
            grillPrice.text = grillUpdatePrices[1].ToString();
            grillUpgradeDOts[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("GrillUpgrade") == 2)
        {
            grillPrice.text = grillUpdatePrices[2].ToString();
            grillUpgradeDOts[0].sprite = greenDotSprite;
            grillUpgradeDOts[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("GrillUpgrade") == 3)
        {
            grillPrice.text = string.Empty;
            grillUpgradeButton.SetActive(false);
            grillUpgradeDOts[0].sprite = greenDotSprite;
            grillUpgradeDOts[1].sprite = greenDotSprite;
            grillUpgradeDOts[2].sprite = greenDotSprite;
        }
        // Each item has its own if chain rather than an else branch of the previous item, so all
        // four are restored independently.
        if  (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 1)
        {
            juiceMachinePRice.text = juiceMachineUpdatePrices[1].ToString();
            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 2)
        {
            juiceMachinePRice.text = juiceMachineUpdatePrices[2].ToString();
            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
            juiceMachineUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 3)
        {
            juiceMachinePRice.text = string.Empty;
            juiceMachineUpgradeButton.SetActive(false);
            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
            juiceMachineUpgradeDots[1].sprite = greenDotSprite;
            juiceMachineUpgradeDots[2].sprite = greenDotSprite;
        }
        if (PlayerPrefs.GetInt("PlateUpgrade") == 1)
        {
            platePrice.text = platePrices[1].ToString();
            plateUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("PlateUpgrade") == 2)
        {
            platePrice.text = platePrices[2].ToString();
            plateUpgradeDots[0].sprite = greenDotSprite;
            plateUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("PlateUpgrade") == 3)
        {
            platePrice.text = string.Empty;
            plateUpgradeButton.SetActive(false);
            plateUpgradeDots[0].sprite = greenDotSprite;
            plateUpgradeDots[1].sprite = greenDotSprite;
            plateUpgradeDots[2].sprite = greenDotSprite;
        }
        // Uses the same key and button as the "Fires Machine" purchase case, so a finished fries
        // machine stays hidden after a restart.
        if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 1)
        {
            friesMachinePrice.text = friesMachinePrices[1].ToString();
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 2)
        {
            friesMachinePrice.text = friesMachinePrices[2].ToString();
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
            friesMachineUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 3)
        {
            friesMachinePrice.text = string.Empty;
            friesUpgradeButton.SetActive(false);
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
            friesMachineUpgradeDots[1].sprite = greenDotSprite;
            friesMachineUpgradeDots[2].sprite = greenDotSprite;
        }
    }

    /// <summary>
    /// Rebuilds the four ingredient widgets from saved steps in the same way. The key strings must
    /// match those in IngredientUpgradeItems.
    /// </summary>
    void IngredientStartUpGradeController()
    {

        // A saved value of 1 shows element 1 as the next price and marks only the first dot.
        if (PlayerPrefs.GetInt("BurgerUpgrade") == 1)
        {

        burgerPrice.text = burgerUpdatePrices[1].ToString();
        burgerUpgradeDots[0].sprite = greenDotSprite;

        }
        else if (PlayerPrefs.GetInt("BurgerUpgrade") == 2)
        {
            burgerPrice.text = burgerUpdatePrices[2].ToString();
            burgerUpgradeDots[0].sprite = greenDotSprite;
            burgerUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("BurgerUpgrade") == 3)
        {
            // At step 3 all dots are green and the button hidden. Dot and button order does not
            // matter within this block.
            burgerPrice.text = string.Empty;
            burgerUpgradeDots[0].sprite = greenDotSprite;
            burgerUpgradeDots[1].sprite = greenDotSprite;
            burgerUpgradeDots[2].sprite = greenDotSprite;
            burgerUpgradeButton.SetActive(false);

        }
        if (PlayerPrefs.GetInt("HotDogUpgrade") == 1)
        {

            hotDogPrice.text = hotDogUpdatePrices[1].ToString();
            hotDogUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("HotDogUpgrade") == 2)
        {
            hotDogPrice.text = hotDogUpdatePrices[2].ToString();
            hotDogUpgradeDots[0].sprite = greenDotSprite;
            hotDogUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("HotDogUpgrade") == 3)
        {
            hotDogPrice.text = string.Empty;
            hotDogUpgradeButton.SetActive(false);

            hotDogUpgradeDots[0].sprite = greenDotSprite;
            hotDogUpgradeDots[1].sprite = greenDotSprite;
            hotDogUpgradeDots[2].sprite = greenDotSprite;
        }
        if (PlayerPrefs.GetInt("JuiceUpgrade") == 1)
        {
            juicePrice.text = juiceUpdatePrices[1].ToString();
            juiceUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("JuiceUpgrade") == 2)
        {
            juicePrice.text = juiceUpdatePrices[2].ToString();
            juiceUpgradeDots[0].sprite = greenDotSprite;
            juiceUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("JuiceUpgrade") == 3)
        {
            juicePrice.text = string.Empty;
            juiceUpgradeButton.SetActive(false);
            juiceUpgradeDots[0].sprite = greenDotSprite;
            juiceUpgradeDots[1].sprite = greenDotSprite;
            juiceUpgradeDots[2].sprite = greenDotSprite;
        }
        // Fries restore reads firesUpdatePrices and hides firesUpgradeButton, matching the "Fries"
        // purchase case.
        if (PlayerPrefs.GetInt("FriesUpgrade") == 1)
        {
            friesPrice.text = firesUpdatePrices[1].ToString();
            friesUpgradeDots[0].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("FriesUpgrade") == 2)
        {
            friesPrice.text = firesUpdatePrices[2].ToString();
            friesUpgradeDots[0].sprite = greenDotSprite;
            friesUpgradeDots[1].sprite = greenDotSprite;
        }
        else if (PlayerPrefs.GetInt("FriesUpgrade") == 3)
        {
            friesPrice.text = string.Empty;
            firesUpgradeButton.SetActive(false);
            friesUpgradeDots[0].sprite = greenDotSprite;
            friesUpgradeDots[1].sprite = greenDotSprite;
            friesUpgradeDots[2].sprite = greenDotSprite;
        }
    }

    /// <summary>
    /// Deactivates the store object, then calls two LockManager methods in the same call. Both run
    /// after this object is inactive.
    /// </summary>
    public void CloseUpgradeMenun()
    {
        gameObject.SetActive(false);
        LockManager.Instance.UpdradeItemController();
        LockManager.Instance.GrillUpgraded();
    }
    /// <summary>
    /// Hides the popup shown by a failed purchase, without changing any saved value.
    /// </summary>
    public void OkButton()
    {
        enoughCoins.SetActive(false);
    }
	/// <summary>
	/// Sets AdsManager.CURRMODE to the upgrade-manager mode first, so the mode is already set when
	/// the ad is requested 0.25 seconds later.
	/// </summary>
	public void WatchVideoToEarnFiftyCoins(){

		AdsManager.CURRMODE = AdsManager.UPGRADEMANAGERS;
		// Invoke finds the method by this name string, so renaming AdsDelayCallback requires
		// changing this string too.
		Invoke ("AdsDelayCallback", 0.25f);
	}
	void AdsDelayCallback(){
		// Requests the ad for the INCENTIVE game state. Nothing in this class grants coins here,
		// so any reward comes from code outside this method.
		AdsManager.ShowGameStateAd (eGameStates.INCENTIVE);
	}

	/// <summary>
	/// Forwards to the InAppPurchases instance. No coins are added or displayed by this class at
	/// this point.
	/// </summary>
	public void PurchaseThousandCoins(){
		InAppPurchases.Instance.PurchaseThousandCoins ();
	}
	/// <summary>
	/// Forwards the remove-ads purchase to the InAppPurchases instance.
	/// </summary>
	public void PurchaseRemoveAd(){
		InAppPurchases.Instance.purchaseRemoveAds ();
	}
	/// <summary>
	/// Asks the InAppPurchases instance to restore earlier purchases.
	/// </summary>
	public void Restore(){
		InAppPurchases.Instance.RestorePurchases ();
	}
	public void ShowInAppPopUp(){
		// A missing "RemoveAds" key reads as 0, so the ad is scheduled unless the flag has been
		// saved as nonzero.
		if (PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			// Like the incentive ad, this runs after 0.25 seconds through Invoke by method name.
			Invoke("AdsXDelayCallback",0.25f);
		}
		// The popup opens whether or not an ad was scheduled.
		inaapPopup.SetActive(true);
	}
	void AdsXDelayCallback(){
		AdsManager.ShowGameStateAd (eGameStates.MAINMENU);
	}
	/// <summary>
	/// Hides the in-app popup. Any ad already scheduled by ShowInAppPopUp still fires.
	/// </summary>
	public void CloseInAppPopUp()
	{
		inaapPopup.SetActive(false);
	}
}
