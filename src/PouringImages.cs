using UnityEngine;

/// <summary>
/// The two pouring frames that ColdDrinkFF swaps while a glass fills.
/// </summary>
public class PouringImages : MonoBehaviour {

	public Sprite[] images;
}
