/*
 * Holds per-item type and state flags that the grill, drag and plate scripts read and write, plus
 * sprites for the normal, cooked and burned looks.
 */
using UnityEngine;

public class ItemSpecifications : MonoBehaviour {
/// <summary>
/// name and tag hide the inherited Object.name and Component.tag, so reads through this type get
/// these fields, not the GameObject's own name or tag.
/// </summary>
public new string name;
public string category;
public new string tag;

public bool isCooked;
public bool isBurned;
public bool isBBQ;
public bool isVegetable;
public bool isSteak;
public bool isItemOnGrill;
public bool isPlate;
public bool isEspetadaPlate;
public bool isPlacedOnPlate;
public bool isOrderPlate;
public bool canDoChangesOnStove;

public bool isBowl;
public bool isDrink;
public bool isGrill;
public string grillOccupy;

public Sprite normalImage;
public Sprite cookedImage;
public Sprite burnedSprite;
public Sprite[] imagesForFirstSteakAnimation;
public Sprite glowImageOfSteak;
// Use this for initialization
void Start () {}
// Update is called once per frame
void Update () {}
}
