/*
 * Shows the customer counter on three children: child 0 holds the icon, child 1 the current number
 * and child 2 the "/total" text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomersCount : MonoBehaviour {
	public UiManager uiManager;
	public int totalCutomers;
	// Use this for initialization
	void Start () {
	
	}
	public void setTotalCustomers(int totalCutomersGM)
	{
		totalCutomers = totalCutomersGM;
		this.transform.GetChild (2).GetComponent<Text> ().text = "/"+totalCutomers;
	}
	public void upDateCustomer(int customerNumber)
	{
		this.transform.GetChild (1).GetComponent<Text> ().text = customerNumber.ToString ();
	}
	public void updateCutomerIcon(int numberForAppearanceOfCutomers)
	{
		// The icon sprite is loaded from Resources under "c" followed by the number; if that asset
		// is missing, the sprite is left null.
		this.transform.GetChild (0).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("c" + numberForAppearanceOfCutomers);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
