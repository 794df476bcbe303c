using UnityEngine;

/// <summary>
/// Tag on an order slot that holds the item name the slot expects.
/// </summary>
public class OrderDataFF : MonoBehaviour {

	public string itemName;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
