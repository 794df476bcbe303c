using UnityEngine;

/// <summary>
/// Central hub of the steakhouse: holds the managers, runs level selection, start and end of a
/// level, and relays drops, grill changes, tray slots and tutorial steps between them.
/// </summary>
public class GameManager : MonoBehaviour
{
	public GrillManager grillManager;

	public TableManager tableManager;

	public Trash trash;

	public UiManager uiManager;

	public LevelManager levelManager;

	public UnlockThingsManager unlockThingsManager;

	public Totorial totorial;

	public Camera camera;

	/// <summary>
	/// Tray slots, indexed by the tag a plate takes from its slot; each carries PlatePlacement and
	/// TriggerScript.
	/// </summary>
	public GameObject[] trays;

	/// <summary>
	/// Cold drink glasses; each carries ItemDrag and is named as its UnlockThings flag ("Glass 1").
	/// </summary>
	public GameObject[] glasses;

	/// <summary>
	/// Set by the drop chain: 0 grill handled it, 1 no free grill under it, 2 put on a tray slot,
	/// 3 binned, 4 sent back.
	/// </summary>
	public int setTriggerFlag;

	public int oldCullingMask;

	private bool isTimeOut;

	private int currentLevelForsetInfo;

	private int currentLevel;

	private int totalCustomers;

	private int timeOfLevel;

	// The steakhouse has no order code, so nothing counts served customers yet; it stays 0.
	private int updateCutomerCounter;

	private void Start()
	{
		levelManager.DoActiveLevelSelctionDialogue();
		currentLevelForsetInfo = PlayerPrefs.GetInt(Constants.currentLevel, 0);
		levelManager.activeLevels(currentLevelForsetInfo);
		unlockThingsManager.checkIfThingsAreUnlocked();
	}

	public void levelSelectedGM(int selectedLevel, int[] levelInfo)
	{
		totalCustomers = levelInfo[0];
		timeOfLevel = levelInfo[1];
		currentLevel = selectedLevel;
		levelManager.DoDeActiveLevelSelctionDialogue();
		levelManager.onTargetScreen(totalCustomers, currentLevel);
	}

	public void playGame()
	{
		levelManager.unlockItems(currentLevelForsetInfo);
		uiManager.startTimeOfLevel(timeOfLevel);
		uiManager.setTotalCutomersUM(totalCustomers);
		uiManager.setTotalCustomersCoinsUM(totalCustomers);
		// The tutorial chain starts at the plate step and falls through to the grills once each
		// step is learned.
		totorial.platePlaceTot();
	}

	public void levelEndDueToTimeUpGM()
	{
		isTimeOut = true;
		// Coins waits 2 s, then comes back through levelCompletedUM to levelCompleted.
		uiManager.updateThingsUM();
	}

	public void levelCompleted()
	{
		PlayerPrefs.SetInt("level" + currentLevel + "AchievedStars", uiManager.getAchievedStars());
		levelManager.levels[currentLevel].GetComponent<Level>().achievedStars = uiManager.getAchievedStars();
		int[] levelInfo = new int[5];
		levelInfo[0] = totalCustomers;
		levelInfo[1] = updateCutomerCounter;
		levelInfo[2] = uiManager.getTimeMinutes();
		levelInfo[3] = uiManager.getTimeSeconds();
		levelInfo[4] = uiManager.getAchievedStars();
		// Progress advances only the first time a level is won in time; replays and time-outs
		// leave the saved level alone.
		if (!levelManager.levels[currentLevel].GetComponent<Level>().levelIsPlayed && !isTimeOut && updateCutomerCounter > 0)
		{
			currentLevel++;
			PlayerPrefs.SetInt(Constants.currentLevel, currentLevel);
		}
		setCullingMaskOutOfParticles();
		// A level with no served customers counts as failed even if time did not run out.
		if (isTimeOut || updateCutomerCounter == 0)
		{
			levelManager.levelFailLM(levelInfo);
		}
		else
		{
			levelManager.levelCompleteLM(levelInfo);
		}
	}

	public int getCustomerCounterGM()
	{
		return updateCutomerCounter;
	}

	/// <summary>
	/// First stage of a drop: the grills; when no free grill is under the item a plate may take
	/// its tray slot, and otherwise the bin decides (binned, or sent back to its place).
	/// </summary>
	public void actionAgainstItemHasBeenDropedGM(GameObject dropedItem)
	{
		// Reset before the checks, as FFGameManager does; only the grill check can set it to 1.
		setTriggerFlag = 0;
		grillManager.checkIfTriggerIsOnGrM(dropedItem);
		if (setTriggerFlag == 1)
		{
			// A plate not yet placed, dropped on a lit, free slot (TriggerScript lights only a slot
			// of its type), stays there: dropped nowhere later it slides back to the slot, binned it
			// frees the slot by the tag it took. The plate step of the tutorial is then done.
			ItemSpecifications specifications = dropedItem.GetComponent<ItemSpecifications>();
			for (int i = 0; i < trays.Length; i++)
			{
				if ((specifications.isPlate || specifications.isEspetadaPlate) && !specifications.isPlacedOnPlate && trays[i].GetComponent<TriggerScript>().isTrigger && !trays[i].GetComponent<PlatePlacement>().isFilled)
				{
					dropedItem.transform.position = trays[i].transform.position;
					dropedItem.GetComponent<ItemDrag>().positionObject = trays[i];
					specifications.isPlacedOnPlate = true;
					trays[i].GetComponent<PlatePlacement>().isFilled = true;
					PlayerPrefs.SetInt(Constants.platePlaceTotrial, Constants.trueValue);
					setTriggerFlag = 2;
					break;
				}
			}
		}
		if (setTriggerFlag == 1)
		{
			trash.checkIfTriggerThenTrashItem(dropedItem);
		}
	}

	public void itemIsOnGrill(GameObject dropedItem)
	{
		grillManager.placeItemOnGrillGrM(dropedItem);
	}

	public void placeItemOnOriginalPlcaeGM(GameObject dropedItem)
	{
		tableManager.placeItemOnOriginalPlaceTM(dropedItem);
	}

	public void ItemHasBeenCookedGM(GameObject cookedItem)
	{
		tableManager.ItemHasBeenCookedTM(cookedItem);
	}

	public void trashItemGM(GameObject trashedItem)
	{
		tableManager.trashItemTM(trashedItem);
	}

	public void ricePlacedShowRiceBowlGM()
	{
		tableManager.ricePlacedShowRiceBowlTM();
	}

	/// <summary>
	/// Every unlocked glass becomes draggable; a glass still locked in the shop stays put.
	/// </summary>
	public void checkGlassIsFilled()
	{
		for (int i = 0; i < glasses.Length; i++)
		{
			if (PlayerPrefs.GetInt(glasses[i].name + " Unlocked", 0) == Constants.trueValue)
			{
				tableManager.PickItemFromColdDrinkTM(glasses[i]);
			}
		}
	}

	public void doChangesOnGrillGM(GameObject itemForPlaceOnPlate)
	{
		grillManager.doChangesOnGrillGrM(itemForPlaceOnPlate);
	}

	/// <summary>
	/// The auto-trash power-up (a button wires it): burned food is binned from now on, and what is
	/// burned already goes at once.
	/// </summary>
	public void doAutoTrashOnGM()
	{
		grillManager.autoTrashOn();
	}

	public void doChangesOnPlateGM(int plateNumber)
	{
		trays[plateNumber].GetComponent<PlatePlacement>().isFilled = false;
	}

	public void doOffTrayGM(int plateNumber)
	{
		trays[plateNumber].GetComponent<TriggerScript>().doOffTray();
	}

	/// <summary>
	/// Saves the current mask before showing only the UI layer; setBAckCullingMask restores it, so
	/// calling this twice in a row overwrites the saved mask with the UI-only one.
	/// </summary>
	public void setCullingMaskOutOfParticles()
	{
		oldCullingMask = camera.cullingMask;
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
		uiManager.showCoinsUiM();
	}

	public void startCookVegiTotGM()
	{
		totorial.startCookVegiTot();
	}

	public void startCookSteakTot()
	{
		totorial.startCookSteakTot();
	}

	public void startBurnVegiTotGM()
	{
		totorial.startTrashVegiTot();
	}

	public void startBurnSteakTotGM()
	{
		totorial.startTrashSteakTot();
	}

	public void startTotorialOfBowlGM()
	{
		totorial.startTotorialOfBowl();
	}
}
