using System.Collections.Generic;

/// <summary>
/// A board of letters where ' ' is a blank cell. Words go across or down, and also backwards when
/// inRTL is set.
/// </summary>
public class Crossword {

	/// <summary>
	/// The cells of each placed word in letter order; a new placement of a word replaces its entry.
	/// </summary>
	public static Dictionary<string, List<Point>> wordPlacedIn = new Dictionary<string, List<Point>> ();

	public bool inRTL;
	char[,] board;

	public Crossword (int rows, int columns) {
		board = new char[rows, columns];
		Reset ();
	}

	public char this [int row, int column] {
		get { return board [row, column]; }
		set { board [row, column] = value; }
	}

	public char[,] GetBoard {
		get { return board; }
	}

	public void Reset () {
		for (int i = 0; i < board.GetLength (0); i++) {
			for (int j = 0; j < board.GetLength (1); j++) {
				board [i, j] = ' ';
			}
		}
	}

	/// <summary>
	/// Writes the word at a random place where it fits and returns how many of its letters it shares
	/// with the words already there; -1 when it fits nowhere, and the board is left unchanged.
	/// </summary>
	public int AddWord (string word) {
		// Row and column steps: across, down, then backwards across and up.
		int[,] directions = { { 0, 1 }, { 1, 0 }, { 0, -1 }, { -1, 0 } };
		List<List<Point>> places = new List<List<Point>> ();
		for (int d = 0; d < (inRTL ? 4 : 2); d++) {
			for (int row = 0; row < board.GetLength (0); row++) {
				for (int column = 0; column < board.GetLength (1); column++) {
					List<Point> cells = Fit (word, row, column, directions [d, 0], directions [d, 1]);
					if (cells != null)
						places.Add (cells);
				}
			}
		}
		if (places.Count == 0)
			return -1;

		List<Point> place = places [UnityEngine.Random.Range (0, places.Count)];
		int shared = 0;
		for (int i = 0; i < word.Length; i++) {
			if (board [place [i].row, place [i].column] == word [i])
				shared++;
			board [place [i].row, place [i].column] = word [i];
		}
		wordPlacedIn [word] = place;
		return shared;
	}

	/// <summary>
	/// The word's cells from (row, column) on, or null when one is off the board or holds another
	/// letter.
	/// </summary>
	List<Point> Fit (string word, int row, int column, int rowStep, int columnStep) {
		List<Point> cells = new List<Point> ();
		for (int i = 0; i < word.Length; i++) {
			int r = row + i * rowStep;
			int c = column + i * columnStep;
			if (r < 0 || c < 0 || r >= board.GetLength (0) || c >= board.GetLength (1) || (board [r, c] != ' ' && board [r, c] != word [i]))
				return null;
			cells.Add (new Point (r, c));
		}
		return cells;
	}
}
