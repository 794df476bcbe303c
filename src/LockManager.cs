using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies the upgrade store's saved levels to the kitchen: opens grills by the "GrillUpgrade" level
/// and shows the other upgrades' levels. Runs at start and again whenever the store closes.
/// </summary>
public class LockManager : MonoBehaviour {

	private static LockManager instance;

	// Grills the grill upgrade opens, one per level: grill i opens from level i + 1. Grills open
	// from the start are not listed; they have itemUnlock set in the scene.
	public GameObject[] upgradeGrills;

	// Saved level keys of the other upgrades (as UpGradeManager writes them) and, at the same
	// index, the text that shows that level.
	public string[] upgradeKeys;
	public Text[] upgradeLevelTexts;

	public static LockManager Instance
	{
		get{ 
			if(instance == null)
			{
				instance = FindObjectOfType<LockManager> ();
			}
			return instance;

		}
	}

	// Use this for initialization
	void Start () {
		// Levels bought in an earlier session show from the start.
		UpdradeItemController ();
		GrillUpgraded ();
	}

	public void UpdradeItemController(){
		for (int counter = 0; counter < upgradeKeys.Length; counter++) {
			upgradeLevelTexts [counter].text = PlayerPrefs.GetInt (upgradeKeys [counter], 0).ToString ();
		}
	}

	/// <summary>
	/// Levels run 0 to 3, so at level 2 the first two grills of upgradeGrills are open.
	/// </summary>
	public void GrillUpgraded(){
		int grillLevel = PlayerPrefs.GetInt ("GrillUpgrade", 0);
		for (int counter = 0; counter < upgradeGrills.Length; counter++) {
			if (counter < grillLevel) {
				upgradeGrills [counter].GetComponent<GrillFF> ().itemUnlock = true;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
