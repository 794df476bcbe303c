/*
 * Represents one level button. activeLevelsThings shows the completed sprite and star images,
 * clickOnSelectLevelButton passes the level number and its settings to levelManager, and
 * unlockItem unlocks each listed item.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level : MonoBehaviour {
 public LevelManager levelManager;
 public GameObject[] itemsForUnlock;
 public Sprite complete;
 public int totalCustomers;
 public int serveCustomers;
 public int achievedStars;
 public int timeOfLevel;
 public int randomRangeOfOrderNumber;
 public bool levelIsPlayed;
 public bool isGlassFilled;
 public AudioClip levelSelectSound;
 public AudioSource levelSelectSource;
 public bool isSoundOn;
 // Use this for initialization
 void Start ()
 {
    int sountState = PlayerPrefs.GetInt(Constants.soundSource,1);
    if(sountState == 1)
    isSoundOn = true;
    else
    isSoundOn = false;
 }
 #region OUTSIDE THE CLASSS METHODS
 public void activeLevelsThings()
 {
   GetComponent<Image>().sprite = complete;
   // Stars are children 1–3, while child 0 is the number label LevelManager writes. Values outside
   // 1–3 enable no star.
   if(achievedStars == 1)
   {
     transform.GetChild(1).GetComponent<Image>().enabled = true;
   }
   else if(achievedStars == 2)
   {
	 transform.GetChild(1).GetComponent<Image>().enabled = true;
	 transform.GetChild(2).GetComponent<Image>().enabled = true;
   }
   else if(achievedStars == 3)
   {
	 transform.GetChild(1).GetComponent<Image>().enabled = true;
	 transform.GetChild(2).GetComponent<Image>().enabled = true;
	 transform.GetChild(3).GetComponent<Image>().enabled = true; 
   }
 }

 public void clickOnSelectLevelButton()
 {
   if(isSoundOn)
   {
	levelSelectSource.PlayOneShot(levelSelectSound, 1f);
   }
   // Four slots: [0] customers, [1] level time, [2] order number range; [3] is left at 0.
   int []levelInfo = new int[4];
   levelInfo[0] = totalCustomers;
   levelInfo[1] = timeOfLevel;
   levelInfo[2] = randomRangeOfOrderNumber;
   // The level number comes from this object's tag, which must parse as an integer or int.Parse
   // throws.
   levelManager.levelSelectedLM(int.Parse(transform.tag),levelInfo);
 }
 
 public void unlockItem()
 {
  int length = itemsForUnlock.Length;
  for(int i = 0; i < length; i++)
  {
   itemsForUnlock[i].GetComponent<UnlockThings>().unlockItem();
  }
 }
 #endregion
 #region  WHIT IN THE CLASS METHODS
 #endregion
 // Update is called once per frame
 void Update (){}
}
