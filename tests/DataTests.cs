/*
 * Checks the SQLite data layer and the board placer. Each database test starts from Game.Fresh, so
 * its persistent folder is new and SqliteManager starts from the shipped file. The Crossword tests
 * drive AddWord on 11 by 11 boards and check each placement against Crossword.wordPlacedIn. That
 * dictionary is static and shared, so the tests read entries only for words they have just placed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests {
	[Fact]
	public void Database_FirstRunCopiesTheShippedFile_AndReadsPacksPuzzlesAndWords() {
		Game.Fresh();
		SqliteManager sql = new SqliteManager();
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "WordSearch.sqlite")));
		Assert.Equal(new[] { "Search the Wor(l)d", "Witty Words Pack", "Favorite Things Pack", "Hungry to Play Pack", "Stars & Stripes Pack",
			"Movie Mashup Pack", "Outta this World Pack", "Pets and Plants Pack", "Whole Lotta Words Pack" }, sql.getPacks());
		Assert.Equal(new[] { "FUNNY WORDS", "SILLY SOUNDS" }, sql.getPuzzlesOfPack("Witty Words Pack"));
		// getPuzzles gives the number of the pack's puzzles, which matches the two names above.
		Assert.Equal(2, sql.getPuzzles("Witty Words Pack"));
		Assert.Equal("BOING,SPLAT,KABOOM,WHOOSH,BUZZ,HONK,OINK,QUACK,ZOINKS,KERPLUNK,SQUEAK,THUD".Split(','), sql.getwordsofpuzzle("SILLY SOUNDS"));
		Assert.Equal(new[] { "" }, sql.getwordsofpuzzle("NO SUCH PUZZLE"));
	}

	[Fact]
	public void Database_WhenTheShippedFileCannotBeRead_WritesNothing_AndTheNextStartCopiesIt() {
		Game.Fresh();
		string dataPath = Application.dataPath;
		// Points dataPath at a folder with no shipped file so that the copy fails. The finally
		// block restores it so later tests read the real file.
		Application.dataPath = Path.Combine(Application.persistentDataPath, "no-apk");
		try {
			Assert.Throws<SqliteException>(() => new SqliteManager());
		} finally {
			Application.dataPath = dataPath;
		}
		// No file is left behind, so the next SqliteManager copies the shipped database again and
		// reads all nine packs.
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "WordSearch.sqlite")));
		Assert.Equal(9, new SqliteManager().getPacks().Count);
	}

	[Fact]
	public void Database_KeepsOnlyAHigherScore_SumsThePack_AndKeepsTheBestTime() {
		Game.Fresh();
		SqliteManager sql = new SqliteManager();
		sql.SetStarsonPuzzle("FUNNY WORDS", "3");
		// A lower score after a higher one is ignored, so the pack sum is 3 + 1 = 4.
		sql.SetStarsonPuzzle("FUNNY WORDS", "2");
		sql.SetStarsonPuzzle("SILLY SOUNDS", "1");
		Assert.Equal("3", sql.GetStarsonPuzzle("FUNNY WORDS"));
		Assert.Equal("4", sql.getStarsonPack("Witty Words Pack"));
		sql.SetBestTime("FUNNY WORDS", "125");
		Assert.Equal("125", sql.getBestTime("FUNNY WORDS"));
	}

	static readonly string[] Words = { "PARIS", "LONDON", "BERLIN", "MADRID", "VIENNA", "PRAGUE", "WARSAW", "DUBLIN", "ATHENS", "CAIRO" };

	/// <summary>
	/// The cells must spell the word, each step must move exactly one cell, and each step must keep
	/// the first step's row change.
	/// </summary>
	static void AssertReadsBack(Crossword board, string word) {
		var cells = Crossword.wordPlacedIn[word];
		Assert.Equal(word, new string(cells.Select(p => board.GetBoard[p.row, p.column]).ToArray()));
		// One straight line, a cell at a time.
		for (int i = 1; i < cells.Count; i++) {
			Assert.Equal(1, System.Math.Abs(cells[i].row - cells[i - 1].row) + System.Math.Abs(cells[i].column - cells[i - 1].column));
			Assert.Equal(cells[1].row - cells[0].row, cells[i].row - cells[i - 1].row);
		}
	}

	[Fact]
	public void AddWord_PlacedWordsReadBack_CrossingOnlyOnEqualLetters() {
		Crossword board = new Crossword(11, 11);
		board.inRTL = true;
		foreach (string word in Words) {
			// For example, with 10 letters on the board and LONDON sharing one letter, 10 + 6 - 1
			// = 15 cells are filled afterwards.
			int filled = board.GetBoard.Cast<char>().Count(c => c != ' ');
			int shared = board.AddWord(word);
			// The letters shared with words already there are the cells it did not fill.
			Assert.Equal(filled + word.Length - shared, board.GetBoard.Cast<char>().Count(c => c != ' '));
		}
		// A word written over another's letter would break the other's reading.
		foreach (string word in Words) AssertReadsBack(board, word);
	}

	[Fact]
	public void AddWord_WhereItFitsNowhere_GivesMinusOne_AndLeavesTheBoard() {
		Crossword board = new Crossword(11, 11);
		board.AddWord("PARIS");
		char[,] before = (char[,])board.GetBoard.Clone();
		// Twelve letters cannot fit in eleven cells in any direction, so AddWord fails and the
		// board must equal the copy.
		Assert.Equal(-1, board.AddWord("ABCDEFGHIJKL"));
		Assert.Equal(before, board.GetBoard);
		// Fills all 121 cells with Z. CAT has no Z, so no start cell fits.
		for (int i = 0; i < 121; i++) board[i / 11, i % 11] = 'Z';
		Assert.Equal(-1, board.AddWord("CAT"));
	}

	[Fact]
	public void AddWord_WithoutRTL_WritesNoWordBackwards() {
		Crossword board = new Crossword(11, 11);
		board.inRTL = false;
		// Placement is random, so five rounds on a reset board give more chances to catch a
		// backward word. A word that fits nowhere is skipped.
		for (int round = 0; round < 5; round++) {
			board.Reset();
			foreach (string word in Words) {
				if (board.AddWord(word) == -1) continue;
				var cells = Crossword.wordPlacedIn[word];
				// Across or down only, so the second cell is never above or to the left of the
				// first.
				Assert.True(cells[1].row >= cells[0].row && cells[1].column >= cells[0].column);
			}
		}
	}
}
