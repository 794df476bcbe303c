using UnityEngine;

/// <summary>
/// A steakhouse tray slot: the plate type it takes (matched against the plate's
/// ItemSpecifications name) and whether a plate fills it.
/// </summary>
public class PlatePlacement : MonoBehaviour {

	public string type;
	public bool isFilled;
}
