/*
 * Opens the rating, page and share addresses through Application.OpenURL. The store link is built
 * from Application.identifier, and for sharing it is escaped and appended to ShareURL.
 */
using System;
using UnityEngine;

public static class GameSettings {
	public static string PageURL = "https://www.example.com/wordsearch";	//The game's page
	public static string ShareURL = "https://www.example.com/share?url=";	//Share page, followed by the store link

	static string StoreLink {
		get { return "market://details?id=" + Application.identifier; }
	}

	public static void Rate() {
		Application.OpenURL(StoreLink);
	}

	public static void Like() {
		Application.OpenURL(PageURL);
	}

	public static void Share() {
		Application.OpenURL(ShareURL + Uri.EscapeDataString(StoreLink));
	}
}
