using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// One steakhouse grill: cooks the steak, vegetable or espetada put on it, makes it draggable once
/// cooked, and burns it if it is not taken off in time.
/// </summary>
public class Grill : MonoBehaviour
{
	public GrillManager grillManager;

	// The bin burned food flies to when auto-trash is on; it carries Trash for its lid sprites.
	public GameObject trash;

	public GameObject itemOnGrillForCook;

	public bool steakGrill;

	public bool vegiGrill;

	public bool espetadaGrill;

	public bool isFilled;

	public bool cookFlag;

	public bool isSteakCooking;

	/// <summary>
	/// Which glow loop runs: [0] the cooking glow (steakCoroutines[3]), [1] the cooked glow
	/// (steakCoroutines[4]); at most one is set.
	/// </summary>
	public bool[] glowImageSteak = new bool[2];

	// Index of the next steak frame, and how many frames have been shown; GrillManager resets both.
	public int animationimageCounter;

	public int animationCounter;

	/// <summary>
	/// Slot 0 steak frames (while isSteakCooking), 1 burn wait (while cookFlag), 2 cook loop,
	/// 3 and 4 glow loops (steak only).
	/// </summary>
	public Coroutine[] steakCoroutines = new Coroutine[5];

	public Coroutine[] vegeCoroutines = new Coroutine[5];

	public Coroutine[] espetadaCoroutines = new Coroutine[5];

	// One glow pulse while cooking, and the faster one once cooked.
	private const float cookingGlowTime = 1f;

	private const float cookedGlowTime = 0.5f;

	void Start()
	{
	}

	/// <summary>
	/// Called by GrillManager once the kind matches: the item sits on this grill, can no longer be
	/// dragged, and starts cooking.
	/// </summary>
	public void ItemOnGrill(GameObject item)
	{
		itemOnGrillForCook = item;
		isFilled = true;
		cookFlag = false;
		animationimageCounter = 0;
		animationCounter = 0;
		ItemSpecifications specifications = item.GetComponent<ItemSpecifications>();
		specifications.isItemOnGrill = true;
		specifications.isCooked = false;
		specifications.isBurned = false;
		// Only Trash sets this, on the item it bins: GrillManager frees the first grill whose item
		// has it, so a grill must never set it on its own item.
		specifications.canDoChangesOnStove = false;
		// Draggable again once cooked (ItemHasBeenCookedGrM); a drop that lands nowhere slides it
		// back to this grill.
		item.GetComponent<ItemDrag>().isMoveable = false;
		item.GetComponent<ItemDrag>().positionObject = gameObject;
		item.transform.position = transform.position;
		item.transform.SetParent(transform);
		item.transform.localScale = new Vector3(1f, 1f, 1f);
		if (espetadaGrill)
		{
			GetComponent<Image>().enabled = true;
		}
		if (specifications.isSteak)
		{
			isSteakCooking = true;
			steakCoroutines[0] = StartCoroutine(playSteakFrames());
			// Both flags are reset: GrillManager stops a glow loop when freeing but leaves its flag.
			glowImageSteak[0] = true;
			glowImageSteak[1] = false;
			steakCoroutines[3] = StartCoroutine(glowSteak(cookingGlowTime));
			// The grill steps of the tutorial are learned once their food is on a grill.
			PlayerPrefs.SetInt(Constants.steakTotrial, Constants.trueValue);
			grillManager.startCookSteakTot();
		}
		else if (specifications.isVegetable)
		{
			PlayerPrefs.SetInt(Constants.vegiTotrial, Constants.trueValue);
			grillManager.startCookVegiTot();
		}
		coroutinesOfItem()[2] = StartCoroutine(cookItem(Constants.cookingfTimeOfSteak));
	}

	/// <summary>
	/// Bins a burned item when GrillManager's auto-trash is on: it flies to the bin, the grill is
	/// free at once, and the item is destroyed 0.5 s later.
	/// </summary>
	public void doAutoTrashIfOn()
	{
		if (grillManager.isAutoTrash && itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned)
		{
			GameObject burnedItem = itemOnGrillForCook;
			burnedItem.GetComponent<ItemSpecifications>().isItemOnGrill = false;
			burnedItem.GetComponent<ItemDrag>().isMoveable = false;
			LeanTween.move(burnedItem, trash.transform.position, 0.3f);
			trash.GetComponent<Image>().sprite = trash.GetComponent<Trash>().openTrashLid;
			// A burned item has no cook, burn or glow loop left running, so only the state is
			// cleared, as GrillManager.doChangesOnGrillGrM does.
			cookFlag = false;
			isFilled = false;
			isSteakCooking = false;
			animationimageCounter = 0;
			animationCounter = 0;
			if (espetadaGrill)
			{
				GetComponent<Image>().enabled = false;
			}
			if (burnedItem.GetComponent<ItemSpecifications>().isSteak)
			{
				transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
			}
			// Cleared so a second auto-trash call or the next item cannot reach the item on its way.
			itemOnGrillForCook = null;
			StartCoroutine(waitForAutoTrashItemDelete(burnedItem, 0.5f));
		}
	}

	private void itemIsCooked()
	{
		ItemSpecifications specifications = itemOnGrillForCook.GetComponent<ItemSpecifications>();
		if (specifications.isSteak)
		{
			if (isSteakCooking)
			{
				StopCoroutine(steakCoroutines[0]);
			}
			isSteakCooking = false;
			// The cooking glow gives way to the faster cooked glow.
			if (glowImageSteak[0])
			{
				StopCoroutine(steakCoroutines[3]);
			}
			glowImageSteak[0] = false;
			glowImageSteak[1] = true;
			steakCoroutines[4] = StartCoroutine(glowSteak(cookedGlowTime));
		}
		itemOnGrillForCook.GetComponent<Image>().sprite = specifications.cookedImage;
		specifications.isCooked = true;
		cookFlag = true;
		grillManager.ItemHasBeenCookedGrM(itemOnGrillForCook);
		// The burn wait starts only after cooking; GrillManager stops it when the item is taken
		// off while cookFlag is set.
		coroutinesOfItem()[1] = StartCoroutine(waitForPick(itemOnGrillForCook, Constants.pickTimeOfSteak));
	}

	private void burnItem()
	{
		ItemSpecifications specifications = itemOnGrillForCook.GetComponent<ItemSpecifications>();
		specifications.isCooked = false;
		specifications.isBurned = true;
		itemOnGrillForCook.GetComponent<Image>().sprite = specifications.burnedSprite;
		if (specifications.isSteak)
		{
			if (glowImageSteak[1])
			{
				StopCoroutine(steakCoroutines[4]);
			}
			glowImageSteak[1] = false;
			transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
			grillManager.startBurnSteakTot();
		}
		else if (specifications.isVegetable)
		{
			grillManager.startBurnVegiTot();
		}
		doAutoTrashIfOn();
	}

	// The coroutine slots of the item's own kind, as GrillManager picks them when freeing.
	private Coroutine[] coroutinesOfItem()
	{
		ItemSpecifications specifications = itemOnGrillForCook.GetComponent<ItemSpecifications>();
		if (specifications.isSteak)
		{
			return steakCoroutines;
		}
		if (specifications.isVegetable)
		{
			return vegeCoroutines;
		}
		return espetadaCoroutines;
	}

	private IEnumerator cookItem(float time)
	{
		while (true)
		{
			if (time == 0f)
			{
				break;
			}
			yield return new WaitForSeconds(1f);
			time -= 1f;
		}
		itemIsCooked();
	}

	/// <summary>
	/// Shows the steak's cooking frames in turn, spread over the cooking time, so the last one is
	/// up just before the cooked sprite.
	/// </summary>
	private IEnumerator playSteakFrames()
	{
		Sprite[] frames = itemOnGrillForCook.GetComponent<ItemSpecifications>().imagesForFirstSteakAnimation;
		Image image = itemOnGrillForCook.GetComponent<Image>();
		if (frames != null && frames.Length > 0)
		{
			float frameTime = (float)Constants.cookingfTimeOfSteak / frames.Length;
			while (animationimageCounter < frames.Length)
			{
				image.sprite = frames[animationimageCounter];
				animationimageCounter++;
				animationCounter++;
				yield return new WaitForSeconds(frameTime);
			}
		}
		isSteakCooking = false;
	}

	/// <summary>
	/// Shows the glow (child 0 of the grill, its child 3) with the steak's glow sprite and pulses
	/// its alpha, one pulse every pulseTime seconds.
	/// </summary>
	private IEnumerator glowSteak(float pulseTime)
	{
		GameObject glow = transform.GetChild(0).GetChild(3).gameObject;
		Image glowImage = glow.GetComponent<Image>();
		glowImage.sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().glowImageOfSteak;
		glow.SetActive(true);
		Color color = glowImage.color;
		while (true)
		{
			color.a = 1f;
			glowImage.color = color;
			yield return new WaitForSeconds(pulseTime / 2f);
			color.a = 0.4f;
			glowImage.color = color;
			yield return new WaitForSeconds(pulseTime / 2f);
		}
	}

	private IEnumerator waitForPick(GameObject cookedItem, float time)
	{
		yield return new WaitForSeconds(time);
		// Burns only the item it was started for, should a later item be cooking here by now.
		if (cookFlag && itemOnGrillForCook != null && itemOnGrillForCook == cookedItem)
		{
			// Cleared first: this wait is over, so nothing may stop it any more.
			cookFlag = false;
			burnItem();
		}
	}

	private IEnumerator waitForAutoTrashItemDelete(GameObject burnedItem, float time)
	{
		yield return new WaitForSeconds(time);
		Object.Destroy(burnedItem);
		trash.GetComponent<Image>().sprite = trash.GetComponent<Trash>().closeTrashLid;
	}

	void Update()
	{
	}
}
