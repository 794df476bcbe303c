/*
 * Highlights a plate slot. When a plate whose ItemSpecifications name matches this slot's
 * PlatePlacement type enters, the slot image turns on and isTrigger is set. A plate leaving turns
 * the image off unless the slot is filled.
 */
using UnityEngine;
using UnityEngine.UI;
public class TriggerScript : MonoBehaviour {
public bool isTrigger;
// Use this for initialization
void Start () {}
public void OnTriggerEnter2D(Collider2D other)
{
 if(other.transform.name != "cake plate")
   {
      if(other.GetComponent<ItemSpecifications>().isPlate || other.GetComponent<ItemSpecifications>().isEspetadaPlate)
		  {
          if(transform.GetComponent<PlatePlacement>().type == other.GetComponent<ItemSpecifications>().name )
          {
            transform.GetComponent<Image>().enabled = true;
            if(!other.GetComponent<ItemSpecifications>().isPlacedOnPlate)
            {
              // Assigning through the collider sets the GameObject's tag, marking which slot a
              // loose plate is over; plates already placed keep theirs.
              other.tag = transform.tag;
            }
            isTrigger =  true;
          }
		  }
	}
}
public void OnTriggerExit2D(Collider2D other)
{
  if(other.transform.name != "cake plate")
  {
	  // Exit does not recheck the type, so any plate leaving clears isTrigger.
	  if(other.GetComponent<ItemSpecifications>().isPlate || other.GetComponent<ItemSpecifications>().isEspetadaPlate  )
	  {
        if(!transform.GetComponent<PlatePlacement>().isFilled)
        {
          transform.GetComponent<Image>().enabled = false;
        }
		isTrigger = false;
	  }
	}
}

public void doOffTray()
{
 transform.GetComponent<Image>().enabled = false;
}
// Update is called once per frame
void Update () {}
}
