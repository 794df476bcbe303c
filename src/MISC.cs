/*
 * Small UI helpers that freeze scaled time or hide this object or its parent.
 */
using UnityEngine;

public class MISC : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	


	}
	public void pauseGame ()
	{
		Time.timeScale = 0;
	}
	public void doOffBlackImage()
	{
		this.transform.parent.gameObject.SetActive (false);


	}
	public void doOffTrashTextImage()
	{
		this.transform.gameObject.SetActive (false);
	}
	public void hidITeself()
	{
		this.transform.gameObject.SetActive (false);
	}
	public void doOffBlackImageOfPurchaseDialogue()
	{
		this.transform.parent.gameObject.SetActive (false);
		// The parent is hidden while children 1 and 2 are turned back on, so they are already
		// active when the parent is shown again.
		this.transform.GetChild(1).gameObject.SetActive(true);
		this.transform.GetChild(2).gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
	
	}


}
