/*
 * Tracks the level's coin reward, progress bar and star rating on a HUD object, keeping the
 * running coin total in PlayerPrefs. addCoins takes an order's results, scales the reward, fills
 * the bar, rates stars from the customer count that UiManager fetches from GameManager, and saves
 * the new total. setTotalCustomers must run first, since both the bar and the stars divide by that
 * total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;
public class Coins : MonoBehaviour {



	private static Coins instance;
	public UiManager uiManager;
	public int totalcoins;
	public float levelTotalCustomers;
	public float percentageOfBar;
	public int  customerCount;
	public Sprite star;
	public int numberOfStarsAchieved;
	public AudioClip addCoinsSound;
	public AudioSource addCoinsSource;
	public bool isSoundOn;
	public static Coins Instance
	{
		
		get {
			
			// Found lazily with FindObjectOfType on first access, and stays null if the scene has
			// no Coins.
			if (instance == null) {
				instance=FindObjectOfType<Coins>();
			}
			return instance; 
		}
	}
	void Start () {
		totalcoins = PlayerPrefs.GetInt (Constants.totalCoins, 0);
		this.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = totalcoins.ToString();
		int sound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (sound == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}
	}
	public void addCoins(int[] information)
	{
		
		float totalCustomers = information [0];
		float customersServed = information [1];
		int total_coins = information [2];
		int coins= total_coins / 2;

		int calculatedCoins=0;
		float percentageForFullCoins=(customersServed/totalCustomers)*100;
		// Example: 10 customers, 4 served and 15 coins gives 40%, so the reward is 15 / 2 = 7 by
		// integer division; with 5 served it is the full 15.
		if (percentageForFullCoins>=50) {
			calculatedCoins=total_coins;
		} else {
			calculatedCoins=coins;
		}
		if (isSoundOn) {
			addCoinsSource.PlayOneShot (addCoinsSound, 1.0F);
		}		
		barFillCalculation(calculatedCoins);

		customerCount = uiManager.getCustomerCounterUM ();
		calculateStars (customerCount);
		totalcoins = PlayerPrefs.GetInt (Constants.totalCoins , 0);

		totalcoins = totalcoins + calculatedCoins;
		PlayerPrefs.SetInt (Constants.totalCoins ,totalcoins );
		showCoins ();
	}
	public void setTotalCustomers(int totalCustomers)
	{
		levelTotalCustomers = totalCustomers;
	}
	public void calculateStars(int customerCounter)
	{
		// Example with 7 customers: passability is 3, so a count of 3 gives one star, 5 gives two
		// and 7 gives three; the checks run in order and the last match sets
		// numberOfStarsAchieved.
		int passability =(int) (levelTotalCustomers / 2);
		if (customerCounter <= passability) {
			this.transform.GetChild (0).GetChild (1).GetComponent<Image> ().sprite = star;
			numberOfStarsAchieved=1;
		} 
		if (customerCounter > passability) {
			this.transform.GetChild (0).GetChild (2).GetComponent<Image> ().sprite = star;
			numberOfStarsAchieved=2;
		} 
		if (customerCounter == levelTotalCustomers) {
			this.transform.GetChild (0).GetChild (3).GetComponent<Image> ().sprite = star;
			numberOfStarsAchieved=3;
		}

			
	}
	public int returnAchievedStars()
	{
		return numberOfStarsAchieved;
	}
	public void barFillCalculation(int coins)
	{
		
		
		float totalCoin = coins / 10f;
		// Each call adds a tenth of the coins, divided by the customer count, to the accumulated
		// fill; for example, 20 coins with 10 customers adds 0.2.
		float computedValue = totalCoin / levelTotalCustomers;
		percentageOfBar = percentageOfBar + computedValue;
		this.transform.GetChild(0).GetComponent<Image>().fillAmount=percentageOfBar;

	}
	public void showCoins()
	{
		totalcoins = PlayerPrefs.GetInt (Constants.totalCoins, 0);
		this.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = totalcoins.ToString();
	}
	public void updateThings()
	{
		
		StartCoroutine(waitForUpdateCoins(2f));
	}
	IEnumerator waitForUpdateCoins(float time)
	{
		yield return new WaitForSeconds (time);
		uiManager.levelCompletedUM();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
