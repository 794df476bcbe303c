/*
 * Acts as a bin: its trigger callbacks open and close the lid and set isTrashTrigger while a
 * cooked, burned or plate item is over it. When an item is dropped, checkIfTrashItemThenTrash
 * trashes it only if that flag is set. A trash costs coins and notifies FFGameManager, and the
 * result is reported through setTriggerOfGameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TrashFF : MonoBehaviour
{
    public FFGameManager ffGameManager;
    public GameObject trashedItemDelete;
    public GameObject goldCut;

    public Sprite[] trashLids;
    public bool isTrashTrigger;

    public AudioClip itemPlaceSound;
    public AudioSource itemPlaceSource;

    public bool isSoundOn;

	// Use this for initialization
	void Start ()
    {
        int sound = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (sound==1)
        {
            isSoundOn = true;
        }

        else
        {
            isSoundOn = false;
        }
	}

    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.name != "cake plate")
        {
            // Every entering collider other than "cake plate" must carry ItemSpecificationsFF, or
            // GetComponent returns null and reading its flags throws.
            if (other.GetComponent<ItemSpecificationsFF>().isCooked || other.GetComponent<ItemSpecificationsFF>().isBurned || other.GetComponent<ItemSpecificationsFF>().isPlate)
            {
                transform.GetComponent<Image>().sprite = trashLids[0];
                isTrashTrigger = true;
            }
        }
    }

    IEnumerator Stop()
    {
        yield return new WaitForSeconds(0.7f);
        goldCut.GetComponent<Text>().color = new  Color(1, 0, 0, 0);
        goldCut.GetComponent<TransitionAlpha>().enabled = false;
    }


    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name != "cake plate")
        {
            if (other.GetComponent<ItemSpecificationsFF>().isCooked || other.GetComponent<ItemSpecificationsFF>().isBurned || other.GetComponent<ItemSpecificationsFF>().isPlate)
            {
                transform.GetComponent<Image>().sprite = trashLids[1];
                isTrashTrigger = false;
            }
        }
    }

    public void checkIfTrashItemThenTrash(GameObject trashedItem)
    {
        if (isTrashTrigger)
        {
            // The flag is cleared first, so a later drop with no new trigger enter goes to the
            // else branch.
            isTrashTrigger = false;
            trashedItemDelete = trashedItem;

            if (isSoundOn)
            {
                itemPlaceSource.PlayOneShot(itemPlaceSound, 1);
            }

            int totalCoinsFF = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
            // Subtracts Constants.trashedCoins from the stored total, with no lower bound.
            totalCoinsFF = totalCoinsFF - Constants.trashedCoins;
            PlayerPrefs.SetInt(Constants.totalCoinsFF, totalCoinsFF);

            ffGameManager.showCoinsGm();

            goldCut.SetActive(true);
            // The red penalty text appears at full alpha and fades through TransitionAlpha; after
            // 0.7 s, Stop hides it and turns the fade off.
            goldCut.GetComponent<Text>().color = new Color(1, 0, 0, 1);
            goldCut.GetComponent<TransitionAlpha>().enabled = true;
            StartCoroutine("Stop");

            ffGameManager.trashItemGM(trashedItem);
            StartCoroutine(waitForDelete(0.5f));
            // A value of 3 tells FFGameManager an item was trashed; the 4 below means the drop
            // missed the bin.
            ffGameManager.setTriggerOfGameManager = 3;

            if(trashedItem.GetComponent<ItemSpecificationsFF>().isPlate)
            {
                // The plate's tag must be a numeric string, or int.Parse throws FormatException.
                ffGameManager.doChangesOnPlateGM(int.Parse(trashedItem.tag));
            }

            if (trashedItem.GetComponent<ItemSpecificationsFF>().isPatty || trashedItem.GetComponent<ItemSpecificationsFF>().isSausage)
            {
                // Patties and sausages get canDoChangesOnGrill set before FFGameManager updates
                // the stove with them.
                trashedItem.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill = true;
                ffGameManager.doChangesOnStoveGM(trashedItem);
            }
        }

        else
        {
            ffGameManager.setTriggerOfGameManager = 4;
        }
    }

    IEnumerator waitForDelete(float time)
    {
        yield return new WaitForSeconds(time);
        transform.GetComponent<Image>().sprite = trashLids[1];
    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
