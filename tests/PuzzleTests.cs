/*
 * Drives a word-search game through the Game, Scenes and PlayerLoop helpers, and every test calls
 * Game.Start before anything else. Most tests then open a puzzle by pack and slot and inspect the
 * static ArrangeGrid.GuessedWords map, the cell texts or the displayed texts. Together they cover
 * word placement, blank filling, best time and timer display, layout freezing, aspect fitting and
 * hint rewards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests {
	[Theory]
	[InlineData(0, 1, 5)]	// OCEANS AND SEAS, 14 words
	[InlineData(2, 1, 6)]	// TOYS, 18 words
	[InlineData(0, 0, 8)]	// WORLD CAPITALS, 26 words
	public void Grid_PlacesWordsByPuzzleSize_ReadableFromTheirCells_WithALabelEach(int pack, int slot, int placed) {
		Game.Start();
		Game.OpenPuzzle(pack, slot);
		Assert.Equal(placed, ArrangeGrid.GuessedWords.Count);
		foreach (KeyValuePair<string, List<Point>> word in ArrangeGrid.GuessedWords) {
			// Each word's points, read in stored order, must spell the word, so placement keeps
			// positions in reading order.
			Assert.Equal(word.Key, string.Concat(word.Value.Select(p => Game.Cell(p).text)));
		}
		// Blank cells too must hold exactly one capital letter.
		Assert.All(Game.Cells(), cell => Assert.Matches("^[A-Z]$", cell.text));
		Transform labels = Scenes.Grid.CorrectWordParent.transform;
		// Both sides are sorted, so label order under CorrectWordParent is irrelevant; each
		// label's text sits on its first child.
		Assert.Equal(ArrangeGrid.GuessedWords.Keys.OrderBy(w => w), Enumerable.Range(0, labels.childCount).Select(i => labels.GetChild(i).GetChild(0).GetComponent<Text>().text).OrderBy(w => w));
	}

	[Fact]
	public void Grid_BlanksGetEveryLetterFromAToZ() {
		Game.Start();
		HashSet<string> letters = new HashSet<string>();
		// Blank letters are random, so ten openings of WORLD CAPITALS are pooled before expecting
		// all 26 letters.
		for (int load = 0; load < 10; load++) {
			Game.OpenPuzzle(0, 0);
			letters.UnionWith(Game.Cells().Select(cell => cell.text));
			Game.Load(0);
		}
		Assert.Equal(26, letters.Count);
	}

	[Fact]
	public void Grid_AfterAWordFitsNowhere_PlacesAgainFromTheWholePool() {
		Game.Start();
		// 17 words give 6 to place; the first is longer than a row, and drawing it starts the placing again.
		new SqliteDatabase("WordSearch.sqlite").ExecuteNonQuery("INSERT INTO WordsTable VALUES (?, ?, ?)", "MORE FRUITS", "Hungry to Play Pack",
			"POMEGRANATES,APPLE,PEAR,PLUM,FIG,KIWI,LIME,LEMON,MANGO,GRAPE,MELON,PEACH,CHERRY,GUAVA,PAPAYA,OLIVE,DATE");
		// The draw is random, so twenty loads give the restart a chance to occur; the count must
		// stay 6 even after a restart.
		for (int load = 0; load < 20; load++) {
			ArrangeGrid.puzzlename = "MORE FRUITS";
			Game.Load(1);
			Assert.Equal(6, ArrangeGrid.GuessedWords.Count);
		}
	}

	[Fact]
	public void Grid_ShowsTheBestTime_AndStopsItsLayoutGroupsHalfASecondLater() {
		Game.Start();
		// The best time is stored as seconds in text: 125 is 2*60+5, shown as "02:05".
		new SqliteManager().SetBestTime("WORLD CAPITALS", "125");
		Game.OpenPuzzle(0, 0);
		Assert.Equal("02:05", Game.Text("BestTime"));
		Assert.True(Scenes.Grid.Row1.GetComponent<HorizontalLayoutGroup>().enabled);
		PlayerLoop.Run(0.5f);
		Transform rows = GameObject.Find("Grid").transform;
		// The grid's first eleven children are its rows, each with a horizontal layout group.
		Assert.All(Enumerable.Range(0, 11), r => Assert.False(rows.GetChild(r).GetComponent<HorizontalLayoutGroup>().enabled));
		Assert.False(Scenes.Grid.TextBlock.GetComponent<VerticalLayoutGroup>().enabled);
	}

	[Fact]
	public void Timer_ShowsWholeElapsedSeconds() {
		Game.Start();
		Game.OpenPuzzle(0, 0);
		// Fractions are dropped: 0.5 s shows "00:00", and 125 s in total shows "02:05".
		PlayerLoop.Run(0.5f);
		Assert.Equal("00:00", Game.Text("Timer"));
		PlayerLoop.Run(124.5f);
		Assert.Equal("02:05", Game.Text("Timer"));
	}

	[Fact]
	public void ArrangeMe_KeepsTheGridSquareWithinItsShorterSide() {
		Game.Start();
		Game.OpenPuzzle(0, 0);
		AspectRatioFitter tall = GameObject.Find("Grid").GetComponent<AspectRatioFitter>();
		Assert.Equal(AspectRatioFitter.AspectMode.WidthControlsHeight, tall.aspectMode);
		// A 1280x720 rect is wider than tall, so ArrangeMe must let height drive width with ratio
		// 1.
		GameObject wide = new GameObject("Wide");
		((RectTransform)wide.transform).rect = new Rect(0, 0, 1280, 720);
		AspectRatioFitter fitter = wide.AddComponent<AspectRatioFitter>();
		wide.AddComponent<ArrangeMe>();
		PlayerLoop.Frame();
		Assert.Equal(AspectRatioFitter.AspectMode.HeightControlsWidth, fitter.aspectMode);
		Assert.Equal(1, fitter.aspectRatio);
	}

	[Fact]
	public void DoneWatchingVideo_HintsTheFirstLetterOfEachWordOnce_OnlyWhenWatched() {
		Game.Start();
		Game.OpenPuzzle(0, 0);
		// An unwatched video gives nothing; each watched one reveals one more first letter,
		// stopping at 8 because this puzzle places 8 words.
		TouchController.instance.DoneWatchingVideo(false);
		Game.AssertHints(0);
		for (int hinted = 1; hinted <= 9; hinted++) {
			TouchController.instance.DoneWatchingVideo(true);
			Game.AssertHints(System.Math.Min(hinted, 8));
		}
	}

	[Fact]
	public void HintPanel_DimsRewardsTaken_AndEachRewardGivesAHint() {
		Game.Start();
		Game.OpenPuzzle(0, 0);
		HintPanel hint = Scenes.Hint;
		hint.gameObject.SetActive(true);
		Assert.True(hint.rateUs.interactable && hint.likeUs.interactable && hint.shareUs.interactable);
		hint.OnRateUs();
		Assert.Equal("market://details?id=" + Application.identifier, Application.openedURL);
		hint.gameObject.SetActive(true);
		hint.OnLikeUs();
		Assert.Equal(GameSettings.PageURL, Application.openedURL);
		hint.gameObject.SetActive(true);
		hint.OnShareUs();
		Assert.StartsWith(GameSettings.ShareURL, Application.openedURL);
		// Sharing closes the panel, and the three rewards arrive only after a second of play loop.
		Assert.False(hint.gameObject.activeSelf);
		Game.AssertHints(0);
		PlayerLoop.Run(1);
		Game.AssertHints(3);

		hint.gameObject.SetActive(true);
		// Taken rewards are dimmed to half alpha and stop being interactable.
		Assert.Equal(new[] { 0.5f, 0.5f, 0.5f }, new[] { hint.rateUs.alpha, hint.likeUs.alpha, hint.shareUs.alpha });
		Assert.False(hint.rateUs.interactable || hint.likeUs.interactable || hint.shareUs.interactable);
		// The video reward gives its hint at once and closes the panel.
		hint.OnVideoWatch();
		Game.AssertHints(4);
		Assert.False(hint.gameObject.activeSelf);
		hint.gameObject.SetActive(true);
		hint.OnClose();
		Assert.False(hint.gameObject.activeSelf);
	}
}
