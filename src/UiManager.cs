/*
 * Routes calls between GameManager and the HUD pieces. Each method fetches the Coins, Clock, Score
 * or CustomersCount component from its assigned object on every call and passes the arguments on.
 * The methods that call GameManager pass level end, level completion, customer counts and
 * culling-mask changes back up.
 */
using UnityEngine;

public class UiManager : MonoBehaviour {
	public GameManager gameManager;
	public GameObject score;
	public GameObject coins;
	public GameObject timer;
	public GameObject customerCount;
	// Use this for initialization
	void Start () {
	
	}
	public void addCoinsUM(int[] coinsOfOrders)
	{
		
		coins.GetComponent<Coins>().addCoins (coinsOfOrders);
	}
	public void startTimeOfLevel(int levelTime)
	{
		timer.GetComponent<Clock>().startTimer (levelTime);
	}
	public void addScoreUM(int scoreOfOrder)
	{
		
		score.GetComponent<Score> ().addScore (scoreOfOrder);
	}
	/// <summary>
	/// Called by Clock when the last minute runs out.
	/// </summary>
	public void levelEndDueToTimeUpUM()
	{
		gameManager.levelEndDueToTimeUpGM ();
	}
	public void setTotalCutomersUM(int totalCustomers)
	{
		customerCount.GetComponent<CustomersCount> ().setTotalCustomers (totalCustomers);	
	}
	public void upDateCustomerUM(int customerNumber)
	{
		customerCount.GetComponent<CustomersCount> ().upDateCustomer (customerNumber);	
	}
	public void setTotalCustomersCoinsUM(int totalCustomers)
	{
		coins.GetComponent<Coins>().setTotalCustomers (totalCustomers);	
	}
	/// <summary>
	/// Coins.addCoins reads this value to rate stars.
	/// </summary>
	public int getCustomerCounterUM()
	{
		return gameManager.getCustomerCounterGM ();
	}
	public int getAchievedStars()
	{
		return coins.GetComponent<Coins> ().returnAchievedStars ();
	}
	/// <summary>
	/// After a two-second scaled-time wait in Coins, this leads to levelCompletedUM and so to
	/// GameManager.levelCompleted.
	/// </summary>
	public void updateThingsUM()
	{
		coins.GetComponent<Coins>().updateThings ();
	}
	public void levelCompletedUM()
	{
		gameManager.levelCompleted ();
	}
	public void stopTimeOfOrderUM()
	{
		timer.GetComponent<Clock>().stopTimeOfOrder ();
	}
	public void increaseTimeOfOrderUM()
	{
		timer.GetComponent<Clock>().increaseTimeOfOrder ();
	}
	/// <summary>
	/// This is not read-only: Clock.getMinutes also sets stopTime, so the running tick loop ends on
	/// its next pass.
	/// </summary>
	public int  getTimeMinutes()
	{
		return timer.GetComponent<Clock>().getMinutes();
	}
	public int getTimeSeconds()
	{
		return timer.GetComponent<Clock>().getSeconds ();
	}
	public void setCullingMaskOutOfParticles()
	{
		gameManager.setCullingMaskOutOfParticles ();
	}
	public void setOldCullingMask()
	{
		gameManager.setBAckCullingMask ();
	}
	public void showCoinsUiM()
	{
		coins.GetComponent<Coins> ().showCoins ();
	}
	public void updateCutomerIconUiM(int numberForAppearanceOfCutomers)
	{
		customerCount.GetComponent<CustomersCount>().updateCutomerIcon (numberForAppearanceOfCutomers);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
