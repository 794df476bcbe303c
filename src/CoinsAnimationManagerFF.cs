using UnityEngine;

/// <summary>
/// Forwards a coin index to the matching coin animation.
/// </summary>
public class CoinsAnimationManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public GameObject[] coins;

	// Use this for initialization
	void Start ()
    {
	
	}

    public void runCoinAnimationCaM(int coinNumber)
    {
        // coinNumber must be a valid index into coins.
        coins[coinNumber].GetComponent<CoinsAnimationScriptFF>().runAnimationOfCoins();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
