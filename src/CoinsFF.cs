/*
 * Tracks coins, the level's progress bar and its star rating on one HUD element. Each finished
 * order goes through addCoins. It pays full or half coins by the time left, grows the bar,
 * recomputes stars from UiManagerFF's customer count, then adds the pay to the total kept in
 * PlayerPrefs and shows it. setTotalCustomers must run first, since the bar and the stars divide
 * by that total.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CoinsFF : MonoBehaviour
{
    private static CoinsFF instance = null; //static Instance
    public static CoinsFF Instance
    {
        get
        {
            // The instance is looked up once with FindObjectOfType and cached; it stays null if no
            // CoinsFF is in the scene.
            if (instance == null) //if instance does not exist then create instance
            {
                instance = FindObjectOfType(typeof(CoinsFF)) as CoinsFF;
            }
            return instance;
        }
    }

    public UiManagerFF uiManagerFF;
    public int totalcoins;

    public float levelTotalCustomers;
    public float percentageOfBar;
    public int customerCount;

    public Sprite star;
    public int numberOfStarsAchieved;

    public AudioClip addCoinsSound;
    public AudioSource addCoinsSource;

    public bool isSoundOn;

	// Use this for initialization
	void Start ()
    {
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();

        int sound = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (sound == 1)
        {
            isSoundOn = true;
        }

        else
        {
            isSoundOn = false;
        }
    }

    public void addCoins(int[] information)
    {
        float timeOfOrder = information[0];
        float timeLeft = information[1];
        int orderCoins = information[2];
        // Integer halving rounds down, so a late order worth 15 coins pays 7.
        int coinsToDeduct = orderCoins / 2;
        int finalCoins = 0;

        // Full coins need at least half of the order's time left; 30 of 60 pays all, 20 of 60 pays
        // half. A timeOfOrder of 0 divides by zero in float.
        float timeLeftPercentage = (timeLeft / timeOfOrder) * 100;

        if (timeLeftPercentage >= 50)
        {
            finalCoins = orderCoins;
        }

        else
        {
            finalCoins = coinsToDeduct;
        }

        if (isSoundOn)
        {
            addCoinsSource.PlayOneShot(addCoinsSound, 1);
        }

        barFillCalculation(finalCoins);

        customerCount = uiManagerFF.getCustomerCounterUM();
        calculateStars(customerCount);

        // The total is re-read from PlayerPrefs rather than taken from the field, so deductions
        // written elsewhere under the same key, as trashing does, are kept.
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        totalcoins = totalcoins + finalCoins;
        PlayerPrefs.SetInt(Constants.totalCoinsFF, totalcoins);

        // Holds only the latest order's pay and is overwritten on each call.
        PlayerPrefs.SetInt("LevelCoins", finalCoins);

        showCoins();
    }

    public void setTotalCustomers(int totalCustomers)
    {
        levelTotalCustomers = totalCustomers;
    }

    public void calculateStars(int customerCounter)
    {
        // The half is truncated, so 5 customers gives 2. With that total, a count of 2 lights one
        // star, 3 or 4 light two, and 5 lights three.
        int halfOfTotalCustomers = (int)(levelTotalCustomers/2);

        // Star sprites are only ever set, never cleared, so each tier reached stays lit;
        // numberOfStarsAchieved keeps the last tier matched.
        if (customerCounter <= halfOfTotalCustomers)
        {
            transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = star;
            numberOfStarsAchieved = 1;
        }

        if(customerCounter > halfOfTotalCustomers)
        {
           transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = star;
           numberOfStarsAchieved = 2;
           
        }

        if (customerCounter == levelTotalCustomers)
        {
            transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = star;
            numberOfStarsAchieved = 3;
        }
    }

    public int returnAchievedStars()
    {
        return numberOfStarsAchieved;
    }

    public void barFillCalculation(int coins)
    {
        // Each order adds coins/10 of one customer's share. With 10 coins and 5 customers it adds
        // 0.2, so five full orders bring fillAmount to 1.
        float decimalValueOfCoin = coins / 10.0f;

        float percentage = decimalValueOfCoin / levelTotalCustomers;
        percentageOfBar = percentageOfBar + percentage;

        transform.GetChild(0).GetComponent<Image>().fillAmount = percentageOfBar;
    }

    public void showCoins()
    {
        Animation animations = transform.GetChild(1).GetComponent<Animation>();
        string runAnim = animations["Coin Bar"].name;
        animations.Play(runAnim);
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();
    }

    public void updateThings()
    {
        StartCoroutine(waitForUpdateCoins(2));
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so a pause that sets timeScale to 0 holds back level
    /// completion.
    /// </summary>
    IEnumerator waitForUpdateCoins(float time)
    {
        yield return new WaitForSeconds(time);
        uiManagerFF.levelCompletedUM();
    }

    // Update is called once per frame
	void Update () 
	{
	    
	}
}
