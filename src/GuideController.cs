/*
 * Holds scene references for a guide figure, its text and two hand objects, reached through a
 * static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideController : MonoBehaviour {

	private static GuideController instance;
	public GameObject girlImage;
	public Text doText;
	public GameObject hand;
    public GameObject friesHand;



	public static GuideController Instance
	{
		get{ 
			// The scene is searched only while nothing is cached yet.
			if(instance == null)
			{
				instance = FindObjectOfType<GuideController> ();
			}
			return instance;

		}
	}
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        
    }
}
