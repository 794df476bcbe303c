/*
 * Runs one play session of the restaurant game. On start it reads the music and purchase settings
 * from PlayerPrefs and opens level selection. levelSelectedGM stores the chosen level's customer
 * count, time and target, and playGame starts the timer and schedules the first customers.
 * Finished orders come back through orderTerMinatedGM or orderTerminatedTimeOutGM, which count
 * them, pay out and load a new order into the freed slot until the level has no customers left;
 * levelCompleted then saves stars and progress. Most other methods pass taps, drops and cooking
 * events from item scripts on to the matching manager.
 */
using System.Collections;
using UnityEngine;

public class FFGameManager : MonoBehaviour
{
	public TableManagerFF tableManagerFF;

	public PlateManagerFF plateManagerFF;

	public GrillManagerFF grillManagerFF;

	public ColdDrinkManagerFF coldDrinkManagerFF;

	public TrashFF trashFF;

	public FriesFF friesFF;

	public OrderManagerFF orderManagerFF;

	public UiManagerFF uiManagerFF;

	public CoinsAnimationManagerFF coinsAnimationManagerFF;

	public LevelManagerFF levelManagerFF;

	public UnlockThingsManagerFF unlockThingsManagerFF;

	public TotrialFF totorialFF;

	public Animation adButton;

	public Camera camera;

	/// <summary>
	/// Starts true; levelCompleted clears it, and nothing in this class sets it back.
	/// </summary>
	public bool isFirstGameOver = true;

	/// <summary>
	/// Chooses where itemHasBeenDropedGM sends a dropped item: 0 to 4 select the plate check,
	/// checkIfVegiTableAndKachPlacePlaceIt, serving an order, the trash, or the item's original
	/// place.
	/// </summary>
	public int setTriggerOfGameManager;

	public AudioSource gamePlayMusic;

	public AudioSource levelSelectionMusic;

	public bool isMusicOn;

	/// <summary>
	/// Camera mask saved by setCullingMaskOutOfParticles so setBAckCullingMask can restore it.
	/// </summary>
	public int oldCullingMask;

	/// <summary>
	/// Customers sent in so far, counted when each order is scheduled or loaded; once it reaches
	/// totalCustomers, no more orders are loaded.
	/// </summary>
	public int customerCounter;

	public bool isTimeOut;

	public int currentLevelForsetInfo;

	public int totalCustomers;

	public int timeOfLevel;

	/// <summary>
	/// Exclusive upper bound of the random index into the order list, so indexes run from 0 to this
	/// value minus one.
	/// </summary>
	public int randomNumberForSelectOrder;

	public int currentLevel;

	/// <summary>
	/// Orders finished for any reason, timed-out ones included; reaching totalCustomers ends the
	/// level.
	/// </summary>
	public int servedCustomers;

	public int levelNumberForAcievement;

	/// <summary>
	/// Orders served before time ran out; it drives coins, the customer display and whether the
	/// level counts as passed.
	/// </summary>
	private int updateCutomerCounter;

	private int miniEarn;

	private int firstOrderIndex;

	public bool cameFromLevelComplete;

	private void Start()
	{
		// The default of 1 turns music on when no preference has been saved yet.
		if (PlayerPrefs.GetInt(Constants.musicSource, 1) == 1)
		{
			isMusicOn = true;
		}
		else
		{
			isMusicOn = false;
		}

		if (PlayerPrefs.GetInt (Constants.purchaseEverything, 0) == 1) {
			purchasedEverythingGM ();
		}
		levelManagerFF.DoActiveLevelSelctionDialogue();
		currentLevelForsetInfo = PlayerPrefs.GetInt(Constants.currentLevelFF, 0);
		levelManagerFF.activeLevels(currentLevelForsetInfo);
		checkIfThingsUnlock();
		// On the first launch the coin total is reset to 0 and shown; the flag persists in
		// PlayerPrefs, so later launches skip this.
		if (PlayerPrefs.GetInt("isItStartOfGame", 0) == 0)
		{
			PlayerPrefs.SetInt("isItStartOfGame", 1);
			PlayerPrefs.SetInt(Constants.totalCoinsFF, 0);
			showCoinsGm();
		}
		LevelMusic();
	}

	public void playMusic()
	{
		if (isMusicOn)
		{
			gamePlayMusic.Play();
			levelSelectionMusic.Stop();
		}
	}

	public void LevelMusic()
	{
		if (isMusicOn)
		{
			levelSelectionMusic.Play();
		}
	}

	public void levelSelectedGM(int selectedLevel, int[] levelInfo)
	{
		// levelInfo needs at least three entries: customer count, time of the level and the target
		// passed to the target screen.
		totalCustomers = levelInfo[0];
		timeOfLevel = levelInfo[1];
		miniEarn = levelInfo[2];
		currentLevel = selectedLevel;
		levelNumberForAcievement = selectedLevel;
		levelManagerFF.DoDeActiveLevelSelctionDialogue();
		levelManagerFF.onTargetScreen(totalCustomers, currentLevel, miniEarn);
	}

	public void playGame()
	{
		// Items are unlocked from the saved progress level, not from the level picked.
		levelManagerFF.unlockItems(currentLevelForsetInfo);
		uiManagerFF.startTimeOfLevel(timeOfLevel);
		uiManagerFF.setTotalCutomersUM(totalCustomers);
		uiManagerFF.setTotalCustomersCoinsUM(totalCustomers);
		unlockThingsManagerFF.assignRandomnumberToGameManager();
		// The first order index is picked now but used in DelayForCoustomerIN five seconds later,
		// so it is kept in firstOrderIndex.
		firstOrderIndex = Random.Range(0, randomNumberForSelectOrder);
		customerCounter++;
		Invoke("DelayForCoustomerIN", 5f);
		// Customers 2 to 4 arrive at 20, 25 and 30 seconds, each only if the level still has one to
		// come; later ones come as earlier orders finish.
		if (totalCustomers > 1)
		{
			StartCoroutine(loadSecondCutomer(20));
		}
		if (totalCustomers > 2)
		{
			StartCoroutine(loadThirdCutomer(25));
		}
		if (totalCustomers > 3)
		{
			StartCoroutine(loadForthCutomer(30));
		}
		StartCoroutine(playAnimationOfAdButton(10));
	}

	/// <summary>
	/// Level 0 (currentLevel below 1) always gets order 2 in place of the random pick; the first
	/// order always goes into slot 0.
	/// </summary>
	private void DelayForCoustomerIN()
	{
		if (currentLevel < 1)
		{
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][2], 0);
		}
		else
		{
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][firstOrderIndex], 0);
		}
	}

	public void checkIfThingsUnlock()
	{
		unlockThingsManagerFF.checkIfThingsAreUnlocked();
	}

	public void tappedOnItemGM(GameObject cloneOfItem)
	{
		if (cloneOfItem.GetComponent<ItemSpecificationsFF>().isPlate)
		{
			plateManagerFF.placePlateIfPlateCanPlacePM(cloneOfItem);
		}
		else if (cloneOfItem.GetComponent<ItemSpecificationsFF>().isBuger || cloneOfItem.GetComponent<ItemSpecificationsFF>().isHotDog)
		{
			plateManagerFF.placeBurgerIfBurgerCanPlacePM(cloneOfItem);
		}
		else if (cloneOfItem.GetComponent<ItemSpecificationsFF>().isPatty || cloneOfItem.GetComponent<ItemSpecificationsFF>().isSausage)
		{
			grillManagerFF.placePattyIfPattyCanPlaceGrM(cloneOfItem);
		}
	}

	public void itemHasBeenDropedGM(GameObject dropedItem)
	{
		// The field is reset before each drop; the checks below are separate ifs, not else-ifs, so
		// a later branch runs only if the field is changed during the plate check.
		setTriggerOfGameManager = 0;
		if (setTriggerOfGameManager == 0)
		{
			plateManagerFF.checkTriggerAndPlaceItemOnPlatePM(dropedItem);
		}
		if (setTriggerOfGameManager == 1)
		{
			plateManagerFF.checkIfVegiTableAndKachPlacePlaceIt(dropedItem);
		}
		if (setTriggerOfGameManager == 2)
		{
			orderManagerFF.itemForServeOrderOM(dropedItem);
		}
		if (setTriggerOfGameManager == 3)
		{
			trashFF.checkIfTrashItemThenTrash(dropedItem);
		}
		if (setTriggerOfGameManager == 4)
		{
			placeItemOnOriginalPlaceGM(dropedItem);
		}
	}

	/// <summary>
	/// Example: with 6 customers, the first four come from playGame; each served order frees its
	/// slot for the next one until customerCounter reaches 6, and the level ends when
	/// servedCustomers reaches 6.
	/// </summary>
	public void orderTerMinatedGM(int orderNumber, int[] requiredInfo)
	{
		servedCustomers++;
		// After time-up no coins, score or served count are added, though the order still counts
		// toward servedCustomers.
		if (!isTimeOut)
		{
			coinsAnimationManagerFF.runCoinAnimationCaM(orderNumber);
			updateCutomerCounter++;
			uiManagerFF.addCoinsUM(requiredInfo);
			uiManagerFF.addScoreUM(10);
			uiManagerFF.upDateCustomerUM(updateCutomerCounter);
		}
		if (totalCustomers <= servedCustomers || isTimeOut)
		{
			uiManagerFF.updateThingsUM();
		}
		else if (totalCustomers > customerCounter)
		{
			customerCounter++;
			int randomIndex = Random.Range(0, randomNumberForSelectOrder);
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomIndex], orderNumber);
		}
	}

	/// <summary>
	/// Unlike orderTerMinatedGM, this pays out whenever the third entry of requiredInfo is positive
	/// and never raises updateCutomerCounter.
	/// </summary>
	public void orderTerminatedTimeOutGM(int orderNumber, int[] requiredInfo)
	{
		if (requiredInfo[2] > 0)
		{
			coinsAnimationManagerFF.runCoinAnimationCaM(orderNumber);
			uiManagerFF.addCoinsUM(requiredInfo);
			uiManagerFF.addScoreUM(10);
		}
		servedCustomers++;
		if (totalCustomers <= servedCustomers || isTimeOut)
		{
			uiManagerFF.updateThingsUM();
		}
		else if (totalCustomers > customerCounter)
		{
			customerCounter++;
			int randomIndex = Random.Range(0, randomNumberForSelectOrder);
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomIndex], orderNumber);
		}
	}

	public void levelCompleted()
	{
		// A level ends once, though orders that end after time-up come here again.
		if (!isFirstGameOver)
		{
			return;
		}
		isFirstGameOver = false;
		// Stars are saved per level under a key such as "levelFF3AchievedStars" for level 3,
		// before currentLevel can move on.
		PlayerPrefs.SetInt("levelFF" + currentLevel + "AchievedStars", uiManagerFF.getAchievedStars());
		levelManagerFF.levels[currentLevel].GetComponent<LevelFF>().achievedStars = uiManagerFF.getAchievedStars();
		// Result summary: customers, in-time served count, remaining minutes and seconds from the
		// UI, and stars.
		int[] levelInfo = new int[5];
		levelInfo[0] = totalCustomers;
		levelInfo[1] = updateCutomerCounter;
		levelInfo[2] = uiManagerFF.getTimeMinutes();
		levelInfo[3] = uiManagerFF.getTimeSeconds();
		levelInfo[4] = uiManagerFF.getAchievedStars();
		// Progress advances only for a level not played before, finished in time with at least one
		// customer served.
		if (!levelManagerFF.levels[currentLevel].GetComponent<LevelFF>().levelIsPlayed && !isTimeOut && updateCutomerCounter > 0)
		{
			currentLevel++;
			PlayerPrefs.SetInt(Constants.currentLevelFF, currentLevel);
		}
		// Hides everything but the UI layer before the result dialogue opens.
		setCullingMaskOutOfParticles();
		if (isTimeOut || updateCutomerCounter == 0)
		{
			levelManagerFF.levelFailLM(levelInfo);
		}
		else
		{
			levelManagerFF.levelCompleteLM(levelInfo);
		}
	}

	public void updateCutomerIconGM(int numberForAppearanceOfCutomers)
	{
		uiManagerFF.updateCutomerIconUiM(numberForAppearanceOfCutomers);
	}

	public void levelEndDueToTimeUpGM()
	{
		// Set before the orders are ended, so every end-of-order callback takes the end-of-level
		// branch.
		isTimeOut = true;
		orderManagerFF.termiateOrdersTomeOutOM();
	}

	public int getCustomerCounterGM()
	{
		// Returns the in-time served count, not customerCounter.
		return updateCutomerCounter;
	}

	public void placeGlassForRefillGM(int glassNumber)
	{
		coldDrinkManagerFF.placeOtherGlassForFilledCDM(glassNumber);
	}

	public void placeFriesForRefillGM(int friesNumber)
	{
		tableManagerFF.placeOtherGlassForFilledTM(friesNumber);
	}

	public void placeItemOnOriginalPlaceGM(GameObject dropedItem)
	{
		tableManagerFF.placeItemOnOriginalPlaceTM(dropedItem);
	}

	public void PickItemFromColdDrinkGM(GameObject glass)
	{
		tableManagerFF.PickItemFromColdDrinkTM(glass);
	}

	public void doChangesOnStoveGM(GameObject itemForPlacement)
	{
		grillManagerFF.doChangesOnStoveGrM(itemForPlacement);
	}

	public void trashItemGM(GameObject trashedItem)
	{
		tableManagerFF.trashItemTM(trashedItem);
	}

	public void doChangesOnPlateGM(int plateNumber)
	{
		plateManagerFF.doChangesOnPlatePM(plateNumber);
	}

	public void friesCookedGM()
	{
		tableManagerFF.friesCookedTM();
	}

	public void firesPlacedGM()
	{
		friesFF.friesPlaced();
	}

	public bool canCookFriesGM()
	{
		return tableManagerFF.canCookFriesTM();
	}

	/// <summary>
	/// The mask saved here is overwritten on each call, so setBAckCullingMask restores the mask
	/// from the latest call.
	/// </summary>
	public void setCullingMaskOutOfParticles()
	{
		oldCullingMask = camera.cullingMask;
		// Keeps only the layer named "UI" in the camera's mask.
		camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
		Debug.Log(camera.cullingMask + "back called");
	}

	public void setBAckCullingMask()
	{
		Debug.Log(oldCullingMask + "back called");
		camera.cullingMask = oldCullingMask;
		Debug.Log(camera.cullingMask + "back called");
	}

	public void showCoinsGm()
	{
		uiManagerFF.showCoinsUiM();
	}

	public void doAutoTrashOnGM()
	{
		grillManagerFF.autoTrashOn();
	}

	public void dotimeStopOnGM()
	{
		uiManagerFF.stopTimeOfOrderUM();
	}

	public void dotimeIncreaseOnGM()
	{
		uiManagerFF.increaseTimeOfOrderUM();
	}

	public void purchasedEverythingGM()
	{
		unlockThingsManagerFF.unlockEveryThing();
	}

	public void tappedOnPlateStartTotOfBurger()
	{
		totorialFF.tappedOnPlateStartTotOfBurger();
	}

	/// <summary>
	/// Skipped when orders loaded after finished customers have already brought in all of the
	/// level's customers; this coroutine fills slot 1.
	/// </summary>
	private IEnumerator loadSecondCutomer(int time)
	{
		yield return new WaitForSeconds(time);
		if (totalCustomers > customerCounter)
		{
			int randomIndex = Random.Range(0, randomNumberForSelectOrder);
			customerCounter++;
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomIndex], 1);
		}
	}

	/// <summary>
	/// Same as loadSecondCutomer but for slot 2.
	/// </summary>
	private IEnumerator loadThirdCutomer(int time)
	{
		yield return new WaitForSeconds(time);
		if (totalCustomers > customerCounter)
		{
			int randomIndex = Random.Range(0, randomNumberForSelectOrder);
			customerCounter++;
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomIndex], 2);
		}
	}

	/// <summary>
	/// Same as loadSecondCutomer but for slot 3.
	/// </summary>
	private IEnumerator loadForthCutomer(int time)
	{
		yield return new WaitForSeconds(time);
		if (totalCustomers > customerCounter)
		{
			int randomIndex = Random.Range(0, randomNumberForSelectOrder);
			customerCounter++;
			orderManagerFF.loadOrderOM(JsonDataHandler.orderDataFF["Orders List"][randomIndex], 3);
		}
	}

	/// <summary>
	/// Restarts the ad button animation after the first wait, then reschedules itself every 8 to 14
	/// seconds (the upper bound is exclusive), with no end condition.
	/// </summary>
	private IEnumerator playAnimationOfAdButton(int time)
	{
		yield return new WaitForSeconds(time);
		adButton.Stop();
		adButton.Play();
		int timeToPlay = Random.Range(8, 15);
		StartCoroutine(playAnimationOfAdButton(timeToPlay));
	}

	private void Update()
	{
		// GetKey is true on every frame the key is held, so the scene at build index 0 is
		// requested each of those frames.
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(0);
		}
	}
}
