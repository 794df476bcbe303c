/*
 * Holds the grill slots and routes meat to them. placePattyIfPattyCanPlaceGrM puts a tapped patty
 * or sausage on the first free, unlocked grill of the matching kind, doChangesOnStoveGrM frees a
 * grill when its item is taken, and autoTrashOn turns on automatic disposal of burned items.
 */
using UnityEngine;

public class GrillManagerFF : MonoBehaviour
{
    public FFGameManager ffGameManager;

	public GameObject[] grills;

	public bool isAutoTrash;
    void Start()
    {
	
    }

	/// <summary>
	/// Grills are tried in array order; a grill that cannot take a patty is checked for a sausage,
	/// and the first match wins.
	/// </summary>
	public void placePattyIfPattyCanPlaceGrM(GameObject grillItem)
	{
		bool isPlaced = false;
		for (int i = 0; i < grills.Length; i++)
		{
			if (grills[i].GetComponent<GrillFF>().isFilled || !grills[i].GetComponent<GrillFF>().isPattyGrill || !grillItem.GetComponent<ItemSpecificationsFF>().isPatty || !grills[i].GetComponent<GrillFF>().itemUnlock)
			{
				if (grills[i].GetComponent<GrillFF>().isFilled || !grills[i].GetComponent<GrillFF>().isSausageGrill || !grillItem.GetComponent<ItemSpecificationsFF>().isSausage || !grills[i].GetComponent<GrillFF>().itemUnlock)
				{
					continue;
				}
				changeSizeOFMeat(i, grillItem);
				grills[i].GetComponent<GrillFF>().placeSausageOnGrill(grillItem);
				isPlaced = true;
				break;
			}
			changeSizeOFMeat(i, grillItem);
			grills[i].GetComponent<GrillFF>().placePattyOnGrill(grillItem);
			isPlaced = true;
			break;
		}
		// An item with no free matching grill is destroyed.
		if (!isPlaced)
		{
			Object.Destroy(grillItem);
		}
	}

	/// <summary>
	/// Grills 2 and 3 get 107 by 72 and grills 4 and 5 get 105 by 65; others keep the item's size.
	/// </summary>
	public void changeSizeOFMeat(int grillNumber, GameObject grillItem)
	{
		if (grillNumber == 2 || grillNumber == 3)
		{
			grillItem.GetComponent<RectTransform>().sizeDelta = new Vector2(107f, 72f);
		}
		else if (grillNumber == 4 || grillNumber == 5)
		{
			grillItem.GetComponent<RectTransform>().sizeDelta = new Vector2(105f, 65f);
		}
	}

	public void doChangesOnStoveGrM(GameObject itemForPlacement)
	{
		// Frees only the first grill whose item is flagged canDoChangesOnGrill, clearing that flag
		// so the same item is not handled twice.
		for (int i = 0; i < grills.Length; i++)
		{
			if (grills[i].GetComponent<GrillFF>().itemOnGrillForCook == null || !grills[i].GetComponent<GrillFF>().itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill)
			{
				continue;
			}
			grills[i].GetComponent<GrillFF>().itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill = false;
			grills[i].GetComponent<GrillFF>().isFilled = false;
			grills[i].transform.GetChild(0).gameObject.SetActive(false);
			// Stopping the pick coroutine keeps the taken item from burning later.
			if (grills[i].GetComponent<GrillFF>().cookFlag)
			{
				StopCoroutine(grills[i].GetComponent<GrillFF>().pickCourotine);
			}
			grills[i].GetComponent<GrillFF>().cookFlag = false;
			break;
		}
	}

	public void autoTrashOn()
	{
		// Later burns are trashed by GrillFF itself; this loop clears items that are already
		// burned.
		isAutoTrash = true;
		for (int i = 0; i < grills.Length; i++)
		{
			if (grills[i].GetComponent<GrillFF>().itemOnGrillForCook != null && grills[i].GetComponent<GrillFF>().itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned)
			{
				grills[i].GetComponent<GrillFF>().doAutoTrashIfOn();
			}
		}
	}

	private void Update()
	{
	}
}
