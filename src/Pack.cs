/*
 * A card for one puzzle pack. It shows the pack's name, puzzle count and stars, and when the pack
 * is locked it swaps the arrow and stars for a store badge. GeneralScript fills it through Setup
 * and setSprite and reads status and number back when the card is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Pack : MonoBehaviour {
	public GameObject arrowObj;
	public GameObject storeObj;
	public GameObject starsObj;

	[SerializeField]
	Text nameText;
	[SerializeField]
	Text descriptionText;
	[SerializeField]
	Text starsText;

	public Image Icon;

	/// <summary>
	/// When true, the pack opens its puzzles on click. When false, the click starts a purchase.
	/// </summary>
	public bool status;

	public int number;

	static Dictionary<string, int> iu;

	/// <summary>
	/// packName becomes both the label and the GameObject name, which GeneralScript uses as the pack
	/// key.
	/// </summary>
	public void Setup(string packName, string description, string stars, bool unlocked, int packNumber) {
		number = packNumber;
		name = nameText.text = packName;
		descriptionText.text = description;
		starsText.text = stars;
		status = unlocked;

		// arrowObj and starsObj show only for unlocked packs, and storeObj shows only for locked
		// ones.
		arrowObj.SetActive(status);
		starsObj.SetActive(status);
		storeObj.SetActive(!status);
	}

	/// <summary>
	/// Matches the exact pack name to a fixed slot in allpackImgs, so the array needs nine sprites
	/// in this order. A name with no match leaves Icon as it is.
	/// </summary>
	public void setSprite(string name, Sprite[] allpackImgs) {
		switch(name) {
			case "Search the Wor(l)d":
			Icon.sprite = allpackImgs[0];
			break;
			case "Witty Words Pack":
			Icon.sprite = allpackImgs[1];
			break;
			case "Favorite Things Pack":
			Icon.sprite = allpackImgs[2];
			break;
			case "Hungry to Play Pack":
			Icon.sprite = allpackImgs[3];
			break;
			case "Stars & Stripes Pack":
			Icon.sprite = allpackImgs[4];
			break;
			case "Movie Mashup Pack":
			Icon.sprite = allpackImgs[5];
			break;
			case "Outta this World Pack":
			Icon.sprite = allpackImgs[6];
			break;
			case "Pets and Plants Pack":
			Icon.sprite = allpackImgs[7];
			break;
			case "Whole Lotta Words Pack":
			Icon.sprite = allpackImgs[8];
			break;

		}
	}
}
