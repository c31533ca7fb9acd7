using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's part for the tests, on the example's scenes.
public static class Game {
	static Game() {
		Scenes.Register();
	}

	// A new phone: a fresh persistent folder and an unpaid store.
	public static void Fresh() {
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "wordsearch-tests", Guid.NewGuid().ToString());
		Store.store.paid = false;
		PlayerLoop.quit = false;
	}

	public static void Start() {
		Fresh();
		Load(0);
	}

	public static void Load(int level) {
		Application.LoadLevel(level);
		PlayerLoop.Frame();
	}

	// Taps the pack and its puzzle slot on the menu, then lets level 1 load.
	public static void OpenPuzzle(int pack, int slot) {
		GeneralScript.instance.PackClicked(Scenes.Packs[pack]);
		GeneralScript.instance.PuzzleClicked(Scenes.Puzzles[slot]);
		PlayerLoop.Frame();
	}

	public static string Text(string path) {
		return GameObject.Find(path).GetComponent<Text>().text;
	}

	public static Text Cell(Point point) {
		return GameObject.Find((point.row + 1) + "/" + (point.column + 1) + "/Text").GetComponent<Text>();
	}

	// The 121 cells of the grid, row by row.
	public static Text[] Cells() {
		return Enumerable.Range(0, 121).Select(i => Cell(new Point(i / 11, i % 11))).ToArray();
	}

	// The first letters of the first hinted words of GuessedWords are gold, and no other cell.
	public static void AssertHints(int hinted) {
		int expected = ArrangeGrid.GuessedWords.Values.Take(hinted).Select(cells => cells[0].row * 11 + cells[0].column).Distinct().Count();
		int gold = Cells().Count(cell => cell.color.Equals(Scenes.Gold));
		Assert.Equal(expected, gold);
	}
}
