using UnityEngine;

public class CoinsAnimationManager : MonoBehaviour {
 public GameManager gameManager ;
public GameObject[] coins;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// coinNumber indexes coins, so it must be within the array bounds.
	/// </summary>
	public void runCoinAnimationCaM(int coinNumber)
	{
		coins[coinNumber].GetComponent<CoinsAnimationScript>().runAnimationOfCoins();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
