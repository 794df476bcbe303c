/*
 * Runs the trash bin. Trigger enter and exit open and close the lid for cooked, burned or plate
 * items, and isTrigger records whether such an item is over the bin. When an item is dropped,
 * checkIfTriggerThenTrashItem either disposes of it through GameManager or sends it back to its
 * original place. Disposing charges coins and plays a label animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Trash : MonoBehaviour {

public 	GameManager gameManager;
	public bool isTrigger;
	public Sprite openTrashLid;
	public Sprite closeTrashLid;
	public Sprite trashText;
	public AudioClip trashSound;
	public AudioSource trashSource;
	public bool isSoundOn;

	// Use this for initialization
	void Start () {
		int sound = PlayerPrefs.GetInt (Constants.soundSource, 1);
		if (sound == 1) {
			isSoundOn=true;
		} else {
			isSoundOn=false;
		}
	}
	public void OnTriggerEnter2D(Collider2D other)
	{
		// Objects named "cake plate" are ignored; any other collider must carry
		// ItemSpecifications, or GetComponent returns null and the flag checks throw.
		if (other.transform.name != "cake plate") {
			if (other.GetComponent<ItemSpecifications> ().isCooked || 
				    other.GetComponent<ItemSpecifications> ().isBurned || 
				    other.GetComponent<ItemSpecifications> ().isPlate || other.GetComponent<ItemSpecifications> ().isEspetadaPlate) {
					this.transform.GetComponent<Image> ().sprite = openTrashLid;
			
					isTrigger = true;
			
				}
		}
	}
	public void OnTriggerExit2D(Collider2D other)
	{

		if (other.transform.name != "cake plate") {
			if (other.GetComponent<ItemSpecifications> ().isCooked || 
			other.GetComponent<ItemSpecifications> ().isBurned || 
			other.GetComponent<ItemSpecifications> ().isPlate || 
			other.GetComponent<ItemSpecifications> ().isEspetadaPlate) {
				this.transform.GetComponent<Image> ().sprite = closeTrashLid;
				
				isTrigger = false;
				
			}
		}

	}
	public void checkIfTriggerThenTrashItem(GameObject dropedItem)
	{
		if (isTrigger) {
			// The flag is set before the follow-up call, so it is already in place when
			// GameManager handles the item.
			gameManager.setTriggerFlag = 3;
			trashItem (dropedItem);	
		} else {
			gameManager.setTriggerFlag = 4;
			gameManager.placeItemOnOriginalPlcaeGM (dropedItem);
		}

	}
	public void trashItem(GameObject trashedItem)
	{
		isTrigger = false;
		if (trashedItem.GetComponent<ItemSpecifications> ().isPlate || trashedItem.GetComponent<ItemSpecifications> ().isEspetadaPlate) {
		
			// Plate items carry an integer in their tag; int.Parse throws on any other tag.
			gameManager.doChangesOnPlateGM (int.Parse (trashedItem.tag));
			gameManager.doOffTrayGM (int.Parse (trashedItem.tag));
		}
		if (isSoundOn) {
			trashSource.PlayOneShot (trashSound, 1.0F);
		}
		if (trashedItem.GetComponent<ItemSpecifications> ().isSteak) {
			// Binning a steak or a vegetable marks its burn tutorial as done, which stops the
			// matching Totorial hand loop.
			PlayerPrefs.SetInt (Constants.steakBurnTotrial, 1);
		}
		if (trashedItem.GetComponent<ItemSpecifications> ().isVegetable) {
			PlayerPrefs.SetInt (Constants.vegiBurnTotrial, 1);
		}
		cutCoinsAndRunAnimation();
		gameManager.trashItemGM (trashedItem);
		// The stove flag is set before doChangesOnGrillGM so that this call reads it as true.
		trashedItem.GetComponent<ItemSpecifications>().canDoChangesOnStove=true;
		gameManager.doChangesOnGrillGM (trashedItem);
		if (trashedItem.GetComponent<ItemSpecifications> ().isBowl) {
			gameManager.ricePlacedShowRiceBowlGM();
		}

		StartCoroutine(closeTrashCover(0.3f));

	}


	public void cutCoinsAndRunAnimation()
	{
		int coins=PlayerPrefs.GetInt (Constants.totalCoins, 0);
		// Nothing here sets a lower bound, so the stored total can go negative when the trash cost
		// is larger than the coins held.
		coins = coins - Constants.trashedCoins;
		PlayerPrefs.SetInt (Constants.totalCoins, coins);
		gameManager.showCoinsGm ();
		this.transform.GetChild (0).gameObject.SetActive (true);
		Animation anim=this.transform.GetChild (0).gameObject.GetComponent<Animation>();
		
		string animType=anim[this.transform.GetChild(0).name].name;
		anim.Play(animType);
	}
	public void doOffAnimText()
	{
		this.transform.GetChild (0).gameObject.SetActive (false);
	}
	IEnumerator closeTrashCover(float time)
	{
		yield return new WaitForSeconds (time);
		this.transform.GetComponent<Image> ().sprite = closeTrashLid;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
