/*
 * Starts coin animations: each coin object plays the clip named after itself, and the coin bar
 * plays its "Coin Bar" clip.
 */
using UnityEngine;

public class CoinsAnimationScript : MonoBehaviour {
	public CoinsAnimationManager coinsAnimationManager;
	public GameObject coinsBar;
	// Use this for initialization
	void Start () {
	
	}
	public void runAnimationOfCoins()
	{
		this.transform.gameObject.SetActive (true);
	
		Animation anim=this.transform.GetComponent<Animation>();
		// Throws if the Animation has no clip named exactly like this object.
		string animType=anim[this.transform.name].name;
		
		
		anim.Play(animType);
	}
	public void runCoinsBarAnimation()
	{
		Animation anim=coinsBar.GetComponent<Animation>();
		string animType= anim["Coin Bar"].name;
		
		anim.Play(animType);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
