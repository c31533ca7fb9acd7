// The host: loads the menu as Unity would, taps Play, a pack and one of its puzzles as a player
// would, runs one second of the game and prints what the screen shows.
// dotnet run --project example [pack 1-9] [puzzle]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main(string[] args) {
		// Both arguments count from 1 and default to 1. One is subtracted before they index
		// Scenes.Packs, which has 9 tiles, and Scenes.Puzzles, which has 12 slots.
		int pack = args.Length > 0 ? int.Parse(args[0]) : 1;
		int puzzle = args.Length > 1 ? int.Parse(args[1]) : 1;
		Scenes.Register();
		// LoadLevel only records the level. The Frame call after it builds the menu scene and
		// sends Awake and OnEnable to its active objects, so the menu's scripts are read only
		// after that frame.
		Application.LoadLevel(0);
		PlayerLoop.Frame();

		if (GeneralScript.instance.ratePanel.activeSelf) Console.WriteLine("== The rate panel asks for a rating");
		GeneralScript.instance.Play();
		Console.WriteLine("== Packs");
		foreach (Pack tile in Scenes.Packs) {
			// Children 4, 5 and 6 of a tile are its name, description and stars texts, in the
			// order Scenes makes them.
			Console.WriteLine("{0,-24}{1,-12}{2,-8}{3}", TextOf(tile, 4), TextOf(tile, 5), TextOf(tile, 6), tile.status ? "open" : "locked");
		}
		Pack chosen = Scenes.Packs[pack - 1];
		Console.WriteLine("== Tap " + chosen.name);
		GeneralScript.instance.PackClicked(chosen);
		// status is read after the tap. A locked pack stays locked while the store answers unpaid,
		// so there is no puzzle to open.
		if (!chosen.status) {
			Console.WriteLine(chosen.name + " stays locked: the store answered unpaid");
			return;
		}
		Console.WriteLine("== Puzzles of " + Text("Title") + ", " + Text("Detail"));
		foreach (Puzzle slot in Scenes.Puzzles.Where(p => p.gameObject.activeSelf)) {
			// Child 0 of a slot holds its three star Texts, and each one coloured Scenes.Gold
			// counts. For example, two gold and one dark prints "**.".
			int gold = Enumerable.Range(0, 3).Count(i => slot.transform.GetChild(0).GetChild(i).GetComponent<Text>().color.Equals(Scenes.Gold));
			Console.WriteLine("{0,-24}{1}", TextOf(slot, 1), new string('*', gold).PadRight(3, '.'));
		}

		// The tap only asks for level 1. Run(1) then plays 64 frames of 1/64 s, and the first of
		// them loads the puzzle scene.
		GeneralScript.instance.PuzzleClicked(Scenes.Puzzles[puzzle - 1]);
		PlayerLoop.Run(1);
		Console.WriteLine("== " + ArrangeGrid.puzzlename);
		// Grid cells are named row/column/Text from 1 to 11, the same path the hint code builds
		// from a 0-based Point plus one.
		for (int r = 1; r <= 11; r++) {
			Console.WriteLine(string.Join(" ", Enumerable.Range(1, 11).Select(c => Text(r + "/" + c + "/Text"))));
		}
		Transform words = Scenes.Grid.CorrectWordParent.transform;
		Console.WriteLine("Words: " + string.Join(", ", Enumerable.Range(0, words.childCount).Select(i => TextOf(words.GetChild(i), 0))));
		Console.WriteLine("Best time: " + Text("BestTime") + "   Time: " + Text("Timer"));
	}

	static string Text(string path) {
		return GameObject.Find(path).GetComponent<Text>().text;
	}

	static string TextOf(Component parent, int child) {
		return parent.transform.GetChild(child).GetComponent<Text>().text;
	}
}
