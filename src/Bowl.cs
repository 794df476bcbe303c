using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rice bowl on the table: ItemDrag hides and moves it while its copy is dragged, and it shows
/// again in its own place once that copy is used. Starts disabled; UnlockThings enables it.
/// </summary>
public class Bowl : MonoBehaviour {

	// Where the bowl sits on the table, kept before any drag moves it.
	private Vector2 originalPosition;

	void Start () {
		originalPosition = GetComponent<RectTransform> ().anchoredPosition;
	}

	public void ricePlacedShowRiceBowl()
	{
		GetComponent<RectTransform> ().anchoredPosition = originalPosition;
		GetComponent<Image> ().enabled = true;
	}

	void Update () {
	}
}
