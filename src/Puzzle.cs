/*
 * A puzzle grid cell that shows the puzzle's name and colours its star icons to match the stars
 * earned.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle : MonoBehaviour {
	[SerializeField]
	Text nameText;

	[SerializeField]
	Text[] stars;
	[SerializeField]
	Color gold, dark;

	public void Setup(string puzzleName, int puzzleStars) {
		name = nameText.text = puzzleName;
		// Star i is gold when i is at most puzzleStars; for example, with 2 stars out of 5, stars
		// 1 and 2 are gold and 3 to 5 are dark.
		for(int i = 1; i <= stars.Length; i++) {
			stars[i - 1].color = (i > puzzleStars ? dark : gold);
		}
	}
}
