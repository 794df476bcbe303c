/*
 * Tracks whether a loose item is over this grill: isTrigger goes true on enter and false on exit,
 * ignoring the "cake plate" and items already on a grill.
 */
using UnityEngine;

public class GrillTriggerScript : MonoBehaviour {
public bool isTrigger;
// Use this for initialization
void Start () {}

 public void OnTriggerEnter2D(Collider2D other)
   {
	   if(other.transform.name != "cake plate" && !other.GetComponent<ItemSpecifications>().isItemOnGrill)
	   {
	     isTrigger =  true;
	   }
   }
   
 public void OnTriggerExit2D(Collider2D other)
  {
	  if(other.transform.name != "cake plate" && !other.GetComponent<ItemSpecifications>().isItemOnGrill)
	  {
	    isTrigger =  false;
	  }
  }
	// Update is called once per frame
	void Update () {}
}
