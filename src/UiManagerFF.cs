/*
 * Routes calls between FFGameManager and the HUD widgets. On each call it fetches ClockFF,
 * CoinsFF, ScoreFF or CustomersCountFF from its assigned GameObjects. It also passes the clock's
 * and the coins' callbacks back to the game manager. It holds no state beyond those references.
 */
using UnityEngine;

public class UiManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public GameObject score;
    public GameObject coins;
    public GameObject timer;
    public GameObject customerCount;

    public GameObject upgradeMenu;

	// Use this for initialization
	void Start ()
    {
        
	}

    #region
    //Coins Calculation
    public void addCoinsUM(int[] coinsOfOrders)
    {
        // Expects [timeOfOrder, timeLeft, coins] in this order.
        coins.GetComponent<CoinsFF>().addCoins(coinsOfOrders);
    }

    public void startTimeOfLevel(int levelTime)
    {
        timer.GetComponent<ClockFF>().startTimer(levelTime);
    }
    #endregion

    #region
    //Score Calculation
    public void addScoreUM(int scoreOfOrder)
    {
        score.GetComponent<ScoreFF>().addScore(scoreOfOrder);
    }
    #endregion

    #region
    //Timer
    public void levelEndDueToTimeUpUM()
    {
        // Called from ClockFF when the last minute of an order runs out.
        ffGameManager.levelEndDueToTimeUpGM();
    }
    #endregion

    #region
    //Customer Count
    public void setTotalCutomersUM(int totalCustomers)
    {
        // This sets only the label. Bar fill and stars divide by their own total, given through
        // setTotalCustomersCoinsUM, so both are set before orders are scored.
        customerCount.GetComponent<CustomersCountFF>().setTotalCustomers(totalCustomers);
    }

    public void upDateCustomerUM(int customerNumber)
    {
        customerCount.GetComponent<CustomersCountFF>().upDateCustomer(customerNumber);
    }
    #endregion

    #region
    //Coins Bar
    public void setTotalCustomersCoinsUM(int totalCustomers)
    {
        coins.GetComponent<CoinsFF>().setTotalCustomers(totalCustomers);
    }

    public int getCustomerCounterUM()
    {
        return ffGameManager.getCustomerCounterGM();
    }

    public int getAchievedStars()
    {
        return coins.GetComponent<CoinsFF>().returnAchievedStars();
    }

    public void updateThingsUM()
    {
        // Level completion follows two seconds later, when CoinsFF's coroutine calls
        // levelCompletedUM.
        coins.GetComponent<CoinsFF>().updateThings();
    }
    #endregion

    #region
    public void levelCompletedUM()
    {
        ffGameManager.levelCompleted();
    }

    public void stopTimeOfOrderUM()
    {
        timer.GetComponent<ClockFF>().stopTimeOfOrder();
    }

    public void increaseTimeOfOrderUM()
    {
        timer.GetComponent<ClockFF>().increaseTimeOfOrder();
    }

    public int getTimeMinutes()
    {
        // Reading the minutes also sets the clock's stopTime, which ends the running seconds
        // countdown at its next pass.
        return timer.GetComponent<ClockFF>().getMinutes();
    }
    public int getTimeSeconds()
    {
        // Returns the value from before the clock's last decrement, which is one above the seconds
        // shown.
        return timer.GetComponent<ClockFF>().getSeconds(); 
    }
    #endregion

    #region
    //CoinsAnimation
    public void setCullingMaskOutOfParticles()
    {
        ffGameManager.setCullingMaskOutOfParticles();
    }
    public void setOldCullingMask()
    {
        ffGameManager.setBAckCullingMask();
    }

    public void showCoinsUiM()
    {
        coins.GetComponent<CoinsFF>().showCoins();
    }
    #endregion

    public void updateCutomerIconUiM(int numberForAppearanceOfCutomers)
    {
        // The number chooses the sprite resource named "c" followed by that number.
        customerCount.GetComponent<CustomersCountFF>().updateCutomerIcon(numberForAppearanceOfCutomers);
    }

    public void clickOnAdButton()
    {
    }

    public void OpenUpgradeMenu()
    {
        upgradeMenu.SetActive(true);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
