/*
 * Starts a puzzle from a grid button and passes its name to scene 1.
 */
using UnityEngine;
using UnityEngine.UI;


public class PuzzleClickScript:MonoBehaviour {

	public AudioSource audioSource;

	public AudioClip TapClip;

	public void PuzzleClicked(GameObject button) {
		// Reads the name from the Text on the button's second child, so the button needs that
		// layout.
		ArrangeGrid.puzzlename = button.transform.GetChild(1).gameObject.GetComponent<Text>().text;
		Application.LoadLevel(1);
	}
}
