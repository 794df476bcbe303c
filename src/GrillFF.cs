/*
 * Cooks one patty or sausage on a single grill slot. Placing an item parents it here, adds a copy
 * carrying the cooked sprite at zero alpha plus a smoke copy, and starts cookItem, which raises
 * the alpha of the item's first child image once a second. When cooking ends the item gets the
 * cooked sprite and an ItemDragFF so it can be dragged away, and waitForPick burns it if cookFlag
 * is still set after the pick time; burned items go to the trash when auto trash is on. isFilled
 * and cookFlag are shared with GrillManagerFF, which frees the slot when the item is taken.
 */
using UnityEngine;
using System.Collections;

public class GrillFF : MonoBehaviour
{
	public GrillManagerFF grillManagerFF;

	public TableManagerFF tableManagerFF;

	public GameObject cloneChild;

	public GameObject smokeClone;

	public GameObject parentForDragItem;

	public GameObject trash;

	public GameObject itemOnGrillForCook;

	public Camera grillCamera;

	public float opacityRatioTochangeImage;

	/// <summary>
	/// True from the moment the item is cooked until it is taken, burned or auto-trashed.
	/// </summary>
	public bool cookFlag;

	public bool isSausageGrill;

	public bool isPattyGrill;

	/// <summary>
	/// Set while an item occupies this grill; GrillManagerFF skips filled grills.
	/// </summary>
	public bool isFilled;

	public bool itemUnlock;

	/// <summary>
	/// Coroutine handles are kept so the grill manager and auto trash can stop them.
	/// </summary>
	public Coroutine pickCourotine;

	public Coroutine cookCoroutine;

	public AudioClip grillSound;

	public AudioClip cookSound;

	public AudioClip burnSound;

	public AudioSource grillSource;

	public bool isSoundOn;
	void Start()
	{
		if (PlayerPrefs.GetInt (Constants.soundSource, 1) == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
	}

	public void placePattyOnGrill(GameObject patty)
	{
		itemOnGrillForCook = patty;
		furtherWorkingforCook();
	}

	public void placeSausageOnGrill(GameObject sausage)
	{
		itemOnGrillForCook = sausage;
		furtherWorkingforCook();
	}

	/// <summary>
	/// Removing TappingOnItemFF keeps further taps from sending the item to a grill again.
	/// </summary>
	public void furtherWorkingforCook()
	{
		Object.Destroy(itemOnGrillForCook.GetComponent<TappingOnItemFF>());
		isFilled = true;
		cookFlag = false;
		opacityRatioTochangeImage = 0f;
		transform.GetChild(0).gameObject.SetActive(true);
		if (isSoundOn) {
			grillSource.PlayOneShot (grillSound, 1f);
		}
		itemOnGrillForCook.transform.position = transform.position;
		itemOnGrillForCook.transform.SetParent(transform);
		cloneChild = (GameObject)Object.Instantiate(itemOnGrillForCook.gameObject, itemOnGrillForCook.transform.position, Quaternion.identity);
		// The tap handler's removal above waits for the frame's end, so the copy still carries one.
		Object.Destroy(cloneChild.GetComponent<TappingOnItemFF>());
		cloneChild.transform.SetParent(itemOnGrillForCook.transform);
		cloneChild.transform.localScale = new Vector3(1f, 1f, 1f);
		cloneChild.GetComponent<UnityEngine.UI.Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().cookImage;
		cloneChild.GetComponent<UnityEngine.UI.Image>().color = new Color(255, 255, 255, 0f);
		// The smoke template child is switched on only long enough to copy it, so the copy starts
		// active while the template stays hidden.
		transform.GetChild(4).gameObject.SetActive(true);
		smokeClone = (GameObject)Object.Instantiate(transform.GetChild(4).gameObject, transform.GetChild(4).transform.position, Quaternion.identity);
		transform.GetChild(4).gameObject.SetActive(false);
		smokeClone.transform.SetParent(itemOnGrillForCook.transform);
		cloneChild.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
		itemOnGrillForCook.transform.localScale = new Vector3(1f, 1f, 1f);
		cookCoroutine = StartCoroutine(cookItem(Constants.cookingfTimeOfSteak));
	}

	public void itemIsCooked()
	{
		itemOnGrillForCook.GetComponent<UnityEngine.UI.Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().cookImage;
		itemOnGrillForCook.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isCooked = true;
		addItemDrageScript();
		Animation anim = itemOnGrillForCook.GetComponent<Animation>();
		// The item's Animation must contain a clip named after this grill object.
		string animName = anim[transform.name].name;
		anim.Play(animName);
		cookFlag = true;
		if (isSoundOn) {
			grillSource.PlayOneShot (cookSound, 1f);
		}
		// The drop-on-plate hint on child 1 is shown once per install and hidden again after 2
		// seconds.
		if (PlayerPrefs.GetInt (Constants.pattyCookedDropOnPlate, 0) == 0) {
			PlayerPrefs.SetInt (Constants.pattyCookedDropOnPlate, 1);
			transform.GetChild (1).gameObject.SetActive (true);
			StartCoroutine(doOffDialogue(2f));
		}
		pickCourotine = StartCoroutine(waitForPick(Constants.pickTimeOfSteak));
	}

	public void BurnItem()
	{
		Object.Destroy(smokeClone);
		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isCooked = false;
		itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned = true;
		itemOnGrillForCook.GetComponent<UnityEngine.UI.Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().burnImage;
		// Same copy-and-hide step as the smoke in furtherWorkingforCook, using child 5.
		transform.GetChild(5).gameObject.SetActive(true);
		smokeClone = (GameObject)Object.Instantiate(transform.GetChild(5).gameObject, transform.GetChild(5).transform.position, Quaternion.identity);
		transform.GetChild(5).gameObject.SetActive(false);
		smokeClone.transform.SetParent(itemOnGrillForCook.transform);
		doAutoTrashIfOn();
		if (isSoundOn) {
			grillSource.PlayOneShot (burnSound, 1f);
		}
	}

	/// <summary>
	/// The argument is the seconds still left, so each step grows: with 3 seconds the steps are 25,
	/// 37.5 and 75 out of 255, and the last call, at zero seconds left, comes just before
	/// itemIsCooked hides that image.
	/// </summary>
	public void changeOpacityOfImage(float time)
	{
		opacityRatioTochangeImage += 75f / time;
		Color color = itemOnGrillForCook.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color;
		color.a = opacityRatioTochangeImage / 255f;
		itemOnGrillForCook.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = color;
	}

	/// <summary>
	/// The item is moved under the drag parent; positionObject points back to this grill.
	/// </summary>
	public void addItemDrageScript()
	{
		itemOnGrillForCook.AddComponent<ItemDragFF>();
		itemOnGrillForCook.GetComponent<ItemDragFF>().isMoveable = true;
		itemOnGrillForCook.GetComponent<ItemDragFF>().cloneObject = itemOnGrillForCook;
		itemOnGrillForCook.GetComponent<ItemDragFF>().parent = parentForDragItem;
		itemOnGrillForCook.transform.SetParent(parentForDragItem.transform);
		itemOnGrillForCook.GetComponent<ItemDragFF>().camera = grillCamera;
		itemOnGrillForCook.GetComponent<ItemDragFF>().positionObject = transform.gameObject;
		itemOnGrillForCook.GetComponent<ItemDragFF>().tableManagerFF = tableManagerFF;
	}

	public void doAutoTrashIfOn()
	{
		if (grillManagerFF.isAutoTrash && itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned)
		{
			transform.GetChild(0).gameObject.SetActive(false);
			LeanTween.move(itemOnGrillForCook, trash.transform.position, 0.3f);
			trash.GetComponent<UnityEngine.UI.Image>().sprite = trash.GetComponent<TrashFF>().trashLids[0];
			// When BurnItem reaches here from waitForPick, cookFlag is still true, so both
			// coroutines are stopped.
			if (cookFlag)
			{
				StopCoroutine(pickCourotine);
				StopCoroutine(cookCoroutine);
			}
			cookFlag = false;
			isFilled = false;
			// The wait of 0.5 seconds outlasts the 0.3-second tween, so the item reaches the trash
			// before it is destroyed.
			StartCoroutine(waitForAutoTrashItemDelete(0.5f));
		}
	}

	private IEnumerator cookItem(float time)
	{
		while (true)
		{
			changeOpacityOfImage(time);
			if (time == 0f)
			{
				break;
			}
			yield return new WaitForSeconds(1f);
			time -= 1f;
		}
		itemIsCooked();
	}

	private IEnumerator waitForPick(float time)
	{
		yield return new WaitForSeconds(time);
		// cookFlag is cleared when the item is taken from the grill, so only an item left in place
		// burns.
		if (cookFlag && itemOnGrillForCook != null)
		{
			BurnItem();
			cookFlag = false;
		}
	}

	private IEnumerator waitForAutoTrashItemDelete(float time)
	{
		yield return new WaitForSeconds(time);
		Object.Destroy(itemOnGrillForCook);
		trash.GetComponent<UnityEngine.UI.Image>().sprite = trash.GetComponent<TrashFF>().trashLids[1];
	}

	private IEnumerator doOffDialogue(float time)
	{
		yield return new WaitForSeconds(time);
		transform.GetChild (1).gameObject.SetActive (false);
	}

	private void Update()
	{
	}
}
