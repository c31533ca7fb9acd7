using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TouchController : MonoBehaviour {
	public static TouchController instance;
	public Color hintColor;							//Colour of a hinted first letter

	List<string> hintedWords = new List<string>();

	void Awake() {
		instance = this;
	}

	public void ShowHint() {
		MobileAds.ShowRewardedVideo(DoneWatchingVideo);
	}

	/// <summary>
	/// A watched video shows the first letter of one word that had no hint yet.
	/// </summary>
	public void DoneWatchingVideo(bool watched) {
		if (!watched)
			return;
		foreach (KeyValuePair<string, List<Point>> word in ArrangeGrid.GuessedWords) {
			if (!hintedWords.Contains(word.Key)) {
				hintedWords.Add(word.Key);
				Point first = word.Value[0];
				GameObject.Find((first.row + 1) + "/" + (first.column + 1) + "/Text").GetComponent<Text>().color = hintColor;
				return;
			}
		}
	}
}
