using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts tapped plates on the free counter slots and builds burgers and hot dogs on them: bun, then
/// cooked meat, then vegetables and ketchup. Also the first stage of FFGameManager's drop chain: it
/// decides where a dropped item goes next through setTriggerOfGameManager.
/// </summary>
public class PlateManagerFF : MonoBehaviour {

	//calling Other Scripts
	public FFGameManager ffGameManager;
	public TableManagerFF tableManagerFF;

	// The plate slots, each carrying PlatePlacementFF; a placed plate's tag is its slot's index in
	// this array.
	public GameObject[] platePlacements;

	// Parent of the placed plates. ItemDragFF lifts a dragged plate to this object's parent, so it
	// must have one.
	public GameObject parentForPlateDrag;

	public Camera plateCamera;

	// The plate lying on each slot, null while the slot is free.
	private GameObject[] platesOnPlacements;

	// Use this for initialization
	void Start () {
		platesOnPlacements = new GameObject[platePlacements.Length];
	}

	/// <summary>
	/// The tapped plate copy goes to the first free slot and becomes draggable there; with every slot
	/// taken the copy is destroyed.
	/// </summary>
	public void placePlateIfPlateCanPlacePM(GameObject plate){
		bool isPlaced = false;
		for (int counter = 0; counter < platePlacements.Length; counter++) {
			PlatePlacementFF placement = platePlacements [counter].GetComponent<PlatePlacementFF> ();
			if (!placement.isPlatePlaced) {
				placement.isPlatePlaced = true;
				platesOnPlacements [counter] = plate;
				// OrderManagerFF and TrashFF read the slot back from the tag.
				plate.tag = counter.ToString ();
				plate.transform.SetParent (parentForPlateDrag.transform);
				plate.transform.position = platePlacements [counter].transform.position;
				plate.transform.localScale = new Vector3 (1f, 1f, 1f);

				// The plate takes the slot's kind and starts with every position free.
				PlateFF plateFF = plate.GetComponent<PlateFF> ();
				plateFF.isBurgerPlate = placement.isBugerPlate;
				plateFF.isHotDogPlate = placement.isHotDogPlate;
				plateFF.isEnterOtherItem = false;
				plateFF.burgerInformations = new string[plateFF.placedItems.Length];
				plateFF.hotDogInformations = new string[plateFF.placedItems.Length];
				for (int position = 0; position < plateFF.placedItems.Length; position++) {
					plateFF.burgerInformations [position] = "Burger Item";
					plateFF.hotDogInformations [position] = "hot Dog Item";
					plateFF.placedItems [position].GetComponent<Image> ().enabled = false;
				}

				// A placed plate is dragged, not tapped: set up as GrillFF does for cooked meat,
				// with the slot as the place it goes back to.
				Object.Destroy (plate.GetComponent<TappingOnItemFF> ());
				plate.AddComponent<ItemDragFF> ();
				plate.GetComponent<ItemDragFF> ().isMoveable = true;
				plate.GetComponent<ItemDragFF> ().cloneObject = plate;
				plate.GetComponent<ItemDragFF> ().parent = parentForPlateDrag;
				plate.GetComponent<ItemDragFF> ().camera = plateCamera;
				plate.GetComponent<ItemDragFF> ().positionObject = platePlacements [counter];
				plate.GetComponent<ItemDragFF> ().tableManagerFF = tableManagerFF;

				isPlaced = true;
				break;
			}
		}
		if (!isPlaced) {
			Object.Destroy (plate);
		}
	}

	/// <summary>
	/// A burger bun goes on the first placed burger plate without a bun, a hot-dog bun on the first
	/// such hot-dog plate. The tapped copy is destroyed either way.
	/// </summary>
	public void placeBurgerIfBurgerCanPlacePM(GameObject bun){
		ItemSpecificationsFF bunSpecifications = bun.GetComponent<ItemSpecificationsFF> ();
		for (int counter = 0; counter < platesOnPlacements.Length; counter++) {
			if (platesOnPlacements [counter] == null) {
				continue;
			}
			PlateFF plateFF = platesOnPlacements [counter].GetComponent<PlateFF> ();
			if (bunSpecifications.isBuger && plateFF.isBurgerPlate && plateFF.burgerInformations [0] == "Burger Item") {
				showItemOnPlate (plateFF, 0, bunSpecifications.normalImage);
				plateFF.burgerInformations [0] = bunSpecifications.name;
				break;
			}
			if (bunSpecifications.isHotDog && plateFF.isHotDogPlate && plateFF.hotDogInformations [0] == "hot Dog Item") {
				showItemOnPlate (plateFF, 0, bunSpecifications.normalImage);
				plateFF.hotDogInformations [0] = bunSpecifications.name;
				break;
			}
		}
		Object.Destroy (bun);
	}

	/// <summary>
	/// First stage of the drop chain. Cooked meat over a plate of its kind that has its bun and no
	/// meat goes on it and the chain ends (the trigger stays 0). Otherwise the trigger hands on:
	/// 1 vegetables and ketchup, 2 plates, cold drinks and fries (serve), 3 anything else (bin).
	/// </summary>
	public void checkTriggerAndPlaceItemOnPlatePM(GameObject dropedItem){
		ItemSpecificationsFF dropedItemSpecifications = dropedItem.GetComponent<ItemSpecificationsFF> ();

		if (dropedItemSpecifications.isVegitable || dropedItemSpecifications.isKatchup) {
			ffGameManager.setTriggerOfGameManager = 1;
		} else if (dropedItemSpecifications.isPlate || dropedItemSpecifications.isColdDrink || dropedItemSpecifications.isFries) {
			ffGameManager.setTriggerOfGameManager = 2;
		} else {
			bool isPlaced = false;
			if ((dropedItemSpecifications.isPatty || dropedItemSpecifications.isSausage) && dropedItemSpecifications.isCooked && !dropedItemSpecifications.isBurned) {
				for (int counter = 0; counter < platesOnPlacements.Length; counter++) {
					if (platesOnPlacements [counter] == null || !platesOnPlacements [counter].GetComponent<PlateFF> ().isEnterOtherItem) {
						continue;
					}
					PlateFF plateFF = platesOnPlacements [counter].GetComponent<PlateFF> ();
					// Position 0 holds the bun, position 1 the meat.
					if (dropedItemSpecifications.isPatty && plateFF.isBurgerPlate && plateFF.burgerInformations [0] != "Burger Item" && plateFF.burgerInformations [1] == "Burger Item") {
						showItemOnPlate (plateFF, 0, dropedItemSpecifications.bunMeatImage);
						plateFF.burgerInformations [1] = dropedItemSpecifications.name;
						isPlaced = true;
						break;
					}
					if (dropedItemSpecifications.isSausage && plateFF.isHotDogPlate && plateFF.hotDogInformations [0] != "hot Dog Item" && plateFF.hotDogInformations [1] == "hot Dog Item") {
						showItemOnPlate (plateFF, 0, dropedItemSpecifications.bunMeatImage);
						plateFF.hotDogInformations [1] = dropedItemSpecifications.name;
						isPlaced = true;
						break;
					}
				}
			}
			if (isPlaced) {
				// Frees the grill the meat came from, as TrashFF does.
				dropedItemSpecifications.canDoChangesOnGrill = true;
				ffGameManager.doChangesOnStoveGM (dropedItem);
				Object.Destroy (dropedItem);
			} else {
				ffGameManager.setTriggerOfGameManager = 3;
			}
		}
	}

	/// <summary>
	/// A vegetable or ketchup over a plate that has its meat fills the plate's next free position
	/// and the dropped copy is destroyed; otherwise 4 sends it back to its place.
	/// </summary>
	public void checkIfVegiTableAndKachPlacePlaceIt(GameObject dropedItem){
		ItemSpecificationsFF dropedItemSpecifications = dropedItem.GetComponent<ItemSpecificationsFF> ();
		bool isPlaced = false;
		for (int counter = 0; counter < platesOnPlacements.Length; counter++) {
			if (platesOnPlacements [counter] == null || !platesOnPlacements [counter].GetComponent<PlateFF> ().isEnterOtherItem) {
				continue;
			}
			PlateFF plateFF = platesOnPlacements [counter].GetComponent<PlateFF> ();
			string[] informations;
			string freePosition;
			if (plateFF.isBurgerPlate) {
				informations = plateFF.burgerInformations;
				freePosition = "Burger Item";
			} else if (plateFF.isHotDogPlate) {
				informations = plateFF.hotDogInformations;
				freePosition = "hot Dog Item";
			} else {
				continue;
			}
			// Extras go on only once the meat lies on the plate; a full plate takes nothing.
			if (informations [1] != freePosition) {
				for (int position = 2; position < informations.Length; position++) {
					if (informations [position] == freePosition) {
						showItemOnPlate (plateFF, position, dropedItemSpecifications.normalImage);
						informations [position] = dropedItemSpecifications.name;
						isPlaced = true;
						break;
					}
				}
			}
			if (isPlaced) {
				break;
			}
		}
		if (isPlaced) {
			Object.Destroy (dropedItem);
		} else {
			ffGameManager.setTriggerOfGameManager = 4;
		}
	}

	/// <summary>
	/// Slot plateNumber is free again: its plate was served or binned.
	/// </summary>
	public void doChangesOnPlatePM(int plateNumber){
		platePlacements [plateNumber].GetComponent<PlatePlacementFF> ().isPlatePlaced = false;
		platesOnPlacements [plateNumber] = null;
	}

	private void showItemOnPlate(PlateFF plateFF, int position, Sprite itemImage){
		plateFF.placedItems [position].SetActive (true);
		plateFF.placedItems [position].GetComponent<Image> ().enabled = true;
		plateFF.placedItems [position].GetComponent<Image> ().sprite = itemImage;
	}

	// Update is called once per frame
	void Update () {

	}
}
