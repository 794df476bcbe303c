using UnityEngine;

/// <summary>
/// A plate slot on the kitchen counter. A slot still locked in the shop starts taken
/// (isPlatePlaced) until UnlockThingsFF frees it. Children, as UnlockThingsFF reads them: for a
/// hot-dog slot 4 is the lock, 5 the hand and 6 the "new" label; for a burger slot 6, 7 and 8.
/// </summary>
public class PlatePlacementFF : MonoBehaviour {

	public bool isBugerPlate;
	public bool isHotDogPlate;
	public bool isPlatePlaced;
}
