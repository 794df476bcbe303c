/*
 * Shows the level's customer progress: the current number on child 2, a "/total" label on child 3
 * and an icon on child 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomersCountFF : MonoBehaviour
{
    public UiManagerFF uiManagerff;
    public int totalCutomers;

	// Use this for initializationi
	void Start ()
    {
	    
	}

    public void setTotalCustomers(int totalCutomersGM)
    {
        totalCutomers = totalCutomersGM;
        transform.GetChild(3).GetComponent<Text>().text = "/" + totalCutomers;
    }

    public void upDateCustomer(int customerNumber)
    {
        transform.GetChild(2).GetComponent<Text>().text = customerNumber.ToString();
    }

    public void updateCutomerIcon(int numberForAppearanceOfCutomers)
    {
        // The sprite is loaded from a Resources folder by name, so 3 gives "c3"; a missing sprite
        // loads as null.
        transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("c" + numberForAppearanceOfCutomers);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
