/*
 * Holds an item's sprites and type flags; the drag, tap and table scripts read normalImage and
 * flags such as isPlate, isPatty and isKatchup to choose the item's behaviour.
 */
using UnityEngine;

public class ItemSpecificationsFF : MonoBehaviour {

	/// <summary>
	/// new hides the inherited name and tag, so these fields are separate from the GameObject's
	/// own.
	/// </summary>
	public new string name;
	public new string tag;
	public string category;
	public Sprite normalImage;
	public Sprite cookImage;
	public Sprite burnImage;
	public Sprite bunMeatImage;
	public bool isColdDrink;
	public bool isCooked;
	public bool isBurned;
	public bool isBuger;
	public bool isHotDog;
	public bool isPatty;
	public bool isSausage;
	public bool isPlate;
	public bool isVegitable;
	public bool isFries;
	public bool isKatchup;
	public bool canDoChangesOnGrill;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

}
