/*
 * Drives the menu scene as a player would, through GeneralScript, BackButtonScript and
 * RateUsScript. The tests check which panels show, what the tiles read, what the store and
 * settings change and which level loads. Each test begins with Game.Start, which gives a fresh
 * persistent folder and an unpaid store and loads level 0 in one frame. A tap that changes level
 * takes effect only at the next PlayerLoop.Frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	static GeneralScript General {
		get { return GeneralScript.instance; }
	}

	/// <summary>
	/// Exactly one of these five panels may be active. Settings, Loading and Rate are not checked
	/// here.
	/// </summary>
	static void AssertOnly(GameObject panel) {
		foreach (GameObject p in new[] { General.welcomePanel, General.packsPanel, General.puzzlesPanel, General.storePanel, General.exitPanel }) {
			Assert.Equal(p == panel, p.activeSelf);
		}
	}

	static string TextOf(Component parent, int child) {
		return parent.transform.GetChild(child).GetComponent<Text>().text;
	}

	[Fact]
	public void Start_ShowsNinePackTiles_FirstFourOpen_LockedOnesAtTheTopOfTheStore() {
		Game.Start();
		SqliteManager sql = new SqliteManager();
		// Tiles are named after the database's packs, in the same order.
		Assert.Equal(sql.getPacks(), Scenes.Packs.Select(p => p.name));
		for (int i = 0; i < 9; i++) {
			Pack pack = Scenes.Packs[i];
			Assert.Equal("2 Puzzles", TextOf(pack, 5));
			// A fresh database gives every pack two puzzles and no stars.
			Assert.Equal("0/10", TextOf(pack, 6));
			Assert.Same(General.PackSprites[i], pack.Icon.sprite);
			Assert.Equal(i < 4, pack.status);
			// Open packs sit under packsParent and locked ones under the store list.
			Assert.Same((i < 4 ? General.packsParent : General.storeItemsParent).transform, pack.transform.parent);
		}
		// The last pack comes first in the store list, so locked packs are placed at its top.
		Assert.Same(Scenes.Packs[8].transform, General.storeItemsParent.transform.GetChild(0));
		AssertOnly(General.welcomePanel);
	}

	[Fact]
	public void RatePanel_ShowsAtTheStartAfterThreePuzzles_UntilRatingIsDone() {
		Game.Start();
		for (int round = 0; round < 2; round++) {
			// Three puzzles are opened, with a return to the menu after each. In the first round
			// the rate panel then shows. Once OnRateUs has set IsRateDone to 1, the second round's
			// three opens leave it hidden.
			for (int opened = 1; opened <= 3; opened++) {
				Assert.False(General.ratePanel.activeSelf);
				Game.OpenPuzzle(0, 0);
				Game.Load(0);
			}
			Assert.Equal(round == 0, General.ratePanel.activeSelf);
			RateUsScript rate = General.ratePanel.GetComponent<RateUsScript>();
			rate.OnRatelater();
			Assert.False(General.ratePanel.activeSelf);
			// OnRatelater hid the panel, so it is shown again by hand before OnRateUs is checked
			// from a visible panel.
			General.ratePanel.SetActive(true);
			rate.OnRateUs();
			Assert.Equal("market://details?id=" + Application.identifier, Application.openedURL);
			Assert.Equal(1, RateUsScript.IsRateDone);
			Assert.False(General.ratePanel.activeSelf);
		}
	}

	[Fact]
	public void PlayOpenPacksOpenStore_ShowOnlyThatPanel() {
		Game.Start();
		General.Play();
		AssertOnly(General.packsPanel);
		General.OpenStore();
		AssertOnly(General.storePanel);
		General.OpenPacks();
		AssertOnly(General.packsPanel);
	}

	[Fact]
	public void PackClicked_OnAnOpenPack_ShowsItsPuzzlesAndStars() {
		Game.Start();
		// Two stars are set on the pack's second puzzle, so after the tap its first two star Texts
		// are gold and the third is dark.
		new SqliteManager().SetStarsonPuzzle("OCEANS AND SEAS", "2");
		General.PackClicked(Scenes.Packs[0]);
		AssertOnly(General.puzzlesPanel);
		Assert.Equal("Search the Wor(l)d", Game.Text("Title"));
		Assert.Equal("2 PUZZLES", Game.Text("Detail"));
		Assert.Same(General.PackSprites[0], GameObject.Find("TitleImage").GetComponent<Image>().sprite);
		Assert.Equal("WORLD CAPITALS", TextOf(Scenes.Puzzles[0], 1));
		Assert.Equal("OCEANS AND SEAS", Scenes.Puzzles[1].name);
		// The first pack has two puzzles, so slots 3 to 12 are hidden.
		Assert.All(Scenes.Puzzles.Skip(2), p => Assert.False(p.gameObject.activeSelf));
		Transform stars = Scenes.Puzzles[1].transform.GetChild(0);
		Assert.Equal(new[] { Scenes.Gold, Scenes.Gold, Scenes.Dark }, Enumerable.Range(0, 3).Select(i => stars.GetChild(i).GetComponent<Text>().color));
	}

	[Fact]
	public void PackClicked_OnALockedPack_StaysLockedUnpaid_AndUnlocksOncePaid() {
		Game.Start();
		Pack pack = Scenes.Packs[4];
		// Unpaid, the tap reaches the store and the pack stays locked in the store list.
		General.PackClicked(pack);
		Assert.False(pack.status);
		Assert.Same(General.storeItemsParent.transform, pack.transform.parent);

		// Paid, the same tap unlocks the pack. It moves to the packs list with arrow and stars
		// shown, and the packs panel shows.
		Store.store.paid = true;
		General.PackClicked(pack);
		Assert.True(pack.status);
		Assert.Same(General.packsParent.transform, pack.transform.parent);
		Assert.True(pack.arrowObj.activeSelf && pack.starsObj.activeSelf && !pack.storeObj.activeSelf);
		AssertOnly(General.packsPanel);
		// Reloading the menu rebuilds the tiles, so a fifth pack that is still open shows the
		// unlock was kept.
		Game.Load(0);
		Assert.True(Scenes.Packs[4].status);
	}

	[Fact]
	public void RemoveAdsAndRestore_ReachTheStore_UnpaidNothingChanges() {
		Game.Start();
		// Store answers through Debug.Log, which writes to Console, so redirecting Console.Out
		// captures the answer. The console is restored before the asserts.
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		General.RemoveAds();
		General.Restore();
		Console.SetOut(console);
		Assert.Contains("Store: RemoveAds: unpaid", log.ToString());
		Assert.Contains("Store: RestorePurchases: unpaid", log.ToString());
		// Nothing was bought, so only the first four packs are open.
		Assert.Equal(4, Scenes.Packs.Count(p => p.status));
	}

	[Fact]
	public void Sounds_TurnsTheMasterVolumeOffAndOn_WithItsLabel() {
		Game.Start();
		// SoundText sits under the Settings panel, which starts inactive, so Settings is opened
		// first.
		Scenes.Back.SettingsClicked();
		General.Sounds();
		// Volume starts at 1 in a fresh folder, so the first toggle gives 0 and the label at index
		// 0.
		Assert.Equal(0, SoundsManager.soundsManager.GetMasterVolume());
		Assert.Equal(SoundsManager.soundStrings[0], Game.Text("SoundText"));
		General.Sounds();
		Assert.Equal(1, SoundsManager.soundsManager.GetMasterVolume());
		Assert.Equal(SoundsManager.soundStrings[1], Game.Text("SoundText"));
	}

	[Fact]
	public void LikeRateShare_OpenTheirPages() {
		Game.Start();
		General.Like();
		Assert.Equal(GameSettings.PageURL, Application.openedURL);
		General.Rate();
		Assert.Equal("market://details?id=" + Application.identifier, Application.openedURL);
		General.Share();
		Assert.Equal(GameSettings.ShareURL + Uri.EscapeDataString("market://details?id=" + Application.identifier), Application.openedURL);
	}

	// Level 1 is up, and the words on its grid are the puzzle's.
	static void AssertLoaded(string puzzle) {
		Assert.Equal(puzzle, ArrangeGrid.puzzlename);
		Assert.NotNull(GameObject.Find("GameCanvas"));
		// Every word placed on the grid must be one of the puzzle's words.
		Assert.All(ArrangeGrid.pickedWords, w => Assert.Contains(w, new SqliteManager().getwordsofpuzzle(puzzle)));
	}

	[Fact]
	public void PuzzleClicked_FromASlotOrItsButton_LoadsLevel1WithThatPuzzle() {
		Game.Start();
		Game.OpenPuzzle(0, 1);
		AssertLoaded("OCEANS AND SEAS");

		Game.Load(0);
		General.PackClicked(Scenes.Packs[1]);
		// PuzzleClickScript is the second way in and takes the slot's GameObject rather than the
		// Puzzle.
		General.GetComponent<PuzzleClickScript>().PuzzleClicked(Scenes.Puzzles[0].gameObject);
		PlayerLoop.Frame();
		AssertLoaded("FUNNY WORDS");
	}

	[Fact]
	public void BackButton_SettingsEscapeAndExit() {
		Game.Start();
		BackButtonScript back = Scenes.Back;
		back.SettingsClicked();
		Assert.True(back.SettingsCanvas.activeSelf && !back.WelcomeCanvas.activeSelf);
		back.CloseSettingsClicked();
		Assert.True(!back.SettingsCanvas.activeSelf && back.WelcomeCanvas.activeSelf);

		back.SettingsClicked();
		// A pressed key is down for one frame only. The first Escape closes Settings back to
		// Welcome, and the second, from Welcome, opens Exit.
		PlayerLoop.Press(KeyCode.Escape);
		PlayerLoop.Frame();
		Assert.True(!back.SettingsCanvas.activeSelf && back.WelcomeCanvas.activeSelf && !back.ExitCanvas.activeSelf);
		PlayerLoop.Press(KeyCode.Escape);
		PlayerLoop.Frame();
		Assert.True(back.ExitCanvas.activeSelf);
		back.ExitCanceled();
		Assert.True(!back.ExitCanvas.activeSelf && back.WelcomeCanvas.activeSelf);
		// Confirming the exit must end with PlayerLoop.quit set, which Application.Quit does.
		back.ExitConfirmed();
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void QuickPlay_LoadsOnlyAPuzzleOfMoreThan20Words() {
		Game.Start();
		int loads = 0;
		// A click may leave the menu up, and such a click is skipped. 40 clicks must load at least
		// once, and each load must be a puzzle of more than 20 words.
		for (int click = 0; click < 40; click++) {
			Scenes.Back.QuickPlayClicked();
			PlayerLoop.Frame();
			if (GameObject.Find("GameCanvas") == null) continue;
			loads++;
			AssertLoaded(ArrangeGrid.puzzlename);
			Assert.True(new SqliteManager().getwordsofpuzzle(ArrangeGrid.puzzlename).Count > 20);
			// Returns to the menu before the next click, so the next search for GameCanvas shows
			// whether that click loaded.
			Game.Load(0);
		}
		Assert.NotEqual(0, loads);
	}
}
