/*
 * Turns a tap on a plate, burger, hot dog, patty or sausage into a fresh copy of that item, which
 * goes through tableManagerFF to the game manager. The first tap on each kind stores a pref and
 * hides child 0 of the parent, and Start hides it again on later loads. While the "TComplete" pref
 * is 0, taps also step the guide through five moves: plate (two taps), burger, hot dog, sausage,
 * then patty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TappingOnItemFF : MonoBehaviour, IPointerDownHandler
{
	public TableManagerFF tableManagerFF;
	public GameObject cloneOfItem;

	public int platesClicks;
	public int burgerClicks;
	public int hotDogClicks;
	public int sausageClicks;

	/// <summary>
	/// Found lazily with FindObjectOfType. A destroyed instance compares equal to null, so the next
	/// read searches again. With several of these in the scene, any one of them may be returned.
	/// </summary>
	private static TappingOnItemFF instance;
	public static TappingOnItemFF Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<TappingOnItemFF>();
			}
			return instance;
		}
	}

	// Use this for initialization
	void Start () 
	{
		// A hint tapped away before stays hidden; copies carry this script too (cloneOfItem set) and
		// have no hint.
		ItemSpecificationsFF spec = transform.GetComponent<ItemSpecificationsFF>();
		if(cloneOfItem == null && ((spec.isPlate && PlayerPrefs.GetInt(Constants.tappedOnPlate, 0) == 1)
			|| (spec.isBuger && PlayerPrefs.GetInt(Constants.tappedOnBurger, 0) == 1)
			|| (spec.isHotDog && PlayerPrefs.GetInt(Constants.tappedOnHotDog, 0) == 1)
			|| (spec.isPatty && PlayerPrefs.GetInt(Constants.tappedOnPatty, 0) == 1)
			|| (spec.isSausage && PlayerPrefs.GetInt(Constants.tappedOnSausage, 0) == 1)))
		{
			transform.parent.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Tap counters live on the tapped object, so separate plate sources count separately. The
	/// plate step advances on every second tap and the others on each tap.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		// The copy carries this component too, and below its cloneOfItem is pointed at itself.
		cloneOfItem = Instantiate(this.gameObject, transform.position, Quaternion.identity) as GameObject;

		cloneOfItem.GetComponent<UnityEngine.UI.Image>().sprite = transform.GetComponent<ItemSpecificationsFF>().normalImage;
		cloneOfItem.GetComponent<TransitionScale>().enabled = false;

		if(PlayerPrefs.GetInt("TComplete") == 0)
		{
			if(transform.GetComponent<ItemSpecificationsFF>().isPlate)
			{
				platesClicks++;
				if(platesClicks == 2)
				{
					platesClicks = 0;
					GuideController.Instance.transform.GetChild(0).gameObject.GetComponents<TransitionMove>()[0].playForward();
					GuideController.Instance.doText.text = "Click on burger.";
				}
			}
			else if(transform.GetComponent<ItemSpecificationsFF>().isBuger)
			{
				burgerClicks++;
				if(burgerClicks == 1)
				{
					burgerClicks = 0;
					GuideController.Instance.transform.GetChild(0).gameObject.GetComponents<TransitionMove>()[1].playForward();
					GuideController.Instance.doText.text = "Click on hot dog.";
				}
			}
			else if(transform.GetComponent<ItemSpecificationsFF>().isHotDog)
			{
				hotDogClicks++;
				if(hotDogClicks == 1)
				{
					hotDogClicks = 0;
					GuideController.Instance.transform.GetChild(0).gameObject.GetComponents<TransitionMove>()[2].playForward();
					GuideController.Instance.doText.text = "Click on Sauages.";
				}
			}
			else if(transform.GetComponent<ItemSpecificationsFF>().isSausage)
			{
				sausageClicks++;
				if(sausageClicks == 1)
				{
					sausageClicks = 0;
					GuideController.Instance.transform.GetChild(0).gameObject.GetComponents<TransitionMove>()[3].playForward();
					GuideController.Instance.doText.text = "Click on patty.";
				}
			}
			else if(transform.GetComponent<ItemSpecificationsFF>().isPatty)
			{
				// The patty step has no counter, so it replays on every patty tap while the guide
				// is running, turning friesHand on and hand off.
				GuideController.Instance.transform.GetChild(0).gameObject.GetComponents<TransitionMove>()[4].playForward();
				GuideController.Instance.doText.text = "Start Cooking Fries.";
				GuideController.Instance.friesHand.SetActive(true);
				GuideController.Instance.hand.SetActive(false);
			}
		}
		
		// The copy gets its final sprite, size and scale before tappedOnItems and the hand-off, so
		// the game manager receives it ready to use.
		cloneOfItem.GetComponent<UnityEngine.UI.Image>().enabled = true;
		cloneOfItem.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
		cloneOfItem.GetComponent<TappingOnItemFF>().cloneOfItem = cloneOfItem;
		cloneOfItem.transform.localScale = new Vector3(1,1,1);

		tappedOnItems();

		tableManagerFF.tappedOnItemTM(cloneOfItem);
	}

	/// <summary>
	/// Runs on the tapped source, not the copy. The first plate and burger taps also call
	/// tappedOnPlateStartTotOfBurgerTM: the plate after storing its pref, the burger before.
	/// </summary>
	public void tappedOnItems()
	{
		if(transform.GetComponent<ItemSpecificationsFF>().isPlate && PlayerPrefs.GetInt(Constants.tappedOnPlate, 0) == 0)
		{
			PlayerPrefs.SetInt(Constants.tappedOnPlate, 1);
			transform.parent.GetChild(0).gameObject.SetActive(false);
			tableManagerFF.tappedOnPlateStartTotOfBurgerTM();
		}

		if(transform.GetComponent<ItemSpecificationsFF>().isBuger && PlayerPrefs.GetInt(Constants.tappedOnBurger, 0) == 0)
		{
			tableManagerFF.tappedOnPlateStartTotOfBurgerTM();
			PlayerPrefs.SetInt(Constants.tappedOnBurger, 1);
			transform.parent.GetChild(0).gameObject.SetActive(false);
		}

		if(transform.GetComponent<ItemSpecificationsFF>().isHotDog && PlayerPrefs.GetInt(Constants.tappedOnHotDog, 0) == 0)
		{
			PlayerPrefs.SetInt(Constants.tappedOnHotDog, 1);
			transform.parent.GetChild(0).gameObject.SetActive(false);
		}

		if(transform.GetComponent<ItemSpecificationsFF>().isPatty && PlayerPrefs.GetInt(Constants.tappedOnPatty, 0) == 0)
		{
			PlayerPrefs.SetInt(Constants.tappedOnPatty, 1);
			transform.parent.GetChild(0).gameObject.SetActive(false);
		}

		if(transform.GetComponent<ItemSpecificationsFF>().isSausage && PlayerPrefs.GetInt(Constants.tappedOnSausage, 0) == 0)
		{
			PlayerPrefs.SetInt(Constants.tappedOnSausage, 1);
			transform.parent.GetChild(0).gameObject.SetActive(false);
		}
	}

	public void PlatesReady()
	{

	}

	// Update is called once per frame
	void Update () 
	{

	}
}
