using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Builds one 11×11 puzzle: places random words from the chosen puzzle, shows their labels, fills
/// blank cells and records where each word sits.
/// </summary>
public class ArrangeGrid : MonoBehaviour
{

	public GameObject CorrectWordParent;				//Black Panel below grid
	public GameObject TextBlock;						//Vertical Layout beside CorrectWordParent
	public GameObject CorrectWord;						//Title of word to confirm
	public GameObject WordsFound;						//Words found count
	public GameObject WinCanvas;						//When player win
	public GameObject GameCanvas;						//Whole Game canvas
	public GameObject BestTime;							//Best Time record
	public GameObject Row1;							
	public GameObject Row2;
	public GameObject Row3;
	public GameObject Row4;
	public GameObject Row5;
	public GameObject Row6;
	public GameObject Row7;
	public GameObject Row8;
	public GameObject Row9;
	public GameObject Row10;
	public GameObject Row11;
	public Font GridFont;

	/// <summary>
	/// These statics outlive scene loads; Start and PlaceWords clear them before each puzzle.
	/// </summary>
	public static List<string> pickedWords = new List<string> ();
	public static Dictionary<string, List<Point>> GuessedWords = new Dictionary<string, List<Point>> ();

	List<string> instantiatedWordsList = new List<string>();
	int diagonaltries;
	int requiredDiagonals;

	private bool PuzzlePolulated = true;
	public static int numberofwords;
	public int column, row;
	public static string puzzlename;
	Crossword _board = new Crossword(11,11);
	private SqliteManager sql;
	List<string> allWords = new List<string>();
	int totalTimes;

	// Use this for initialization
	void Start () {
		requiredDiagonals = 5;
		sql = new SqliteManager ();
		// Static state from the previous game survives a scene reload, so it is cleared before any
		// word is placed.
		Crossword.wordPlacedIn.Clear ();
		GuessedWords.Clear ();
		numberofwords = 0;
		BestTime.GetComponent<Text> ().text = "00:00";
		SetBestTime ();
		WinCanvas.SetActive (false);

		allWords = sql.getwordsofpuzzle (puzzlename);
	
		if (allWords.Count < 25 || puzzlename == "MANHUNT" || puzzlename == "HAPPY HOLIDAYS" || puzzlename == "AMERICAN INVENTIONS"
		    || puzzlename == "AUTOMOBILIA" || puzzlename == "TAR-GET PRACTICE" || puzzlename == "REALLY BIG CITIES" || puzzlename == "WRECK-IT RAFT"
		    ||
		    puzzlename == "NATIONAL PARKS") {
			requiredDiagonals = 0;
		} else if (allWords.Count > 25) {
			requiredDiagonals = 1;
		} else if (allWords.Count > 35) {
			requiredDiagonals = 2;
		} else if (allWords.Count > 45) {
			requiredDiagonals = 3;
		} else if (allWords.Count > 60) {
			requiredDiagonals = 4;
		}
		requiredDiagonals = 0;
		print (allWords.Count);

		StartCoroutine(PlaceWords ());
		// Layout groups get half a second to position the cells and labels, then are disabled so
		// they stop rearranging them.
		Invoke ("disable_layout", 0.5f);
	}

	void disable_layout(){
		Row1.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row2.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row3.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row4.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row5.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row6.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row7.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row8.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row9.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row10.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		Row11.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		TextBlock.GetComponent<VerticalLayoutGroup> ().enabled = false;
	}

	/// <summary>
	/// Populates the grid with random letters.
	/// </summary>
	void PopulateRandomGrid()
	{
		// Cell objects are named "row/column/Text" with 1-based indices, matching board[row-1,
		// column-1].
		for (int i=1; i<=11; i++)
		{
			for (int j=1; j<=11; j++)
			{
				string text = i + "/" + j + "/Text";
				GameObject gridElement = GameObject.Find (text);
				Text elementText = gridElement.GetComponent<Text> ();
				elementText.resizeTextForBestFit = false;
				elementText.fontSize = 22;

				elementText.font = GridFont;
				int letter = UnityEngine.Random.Range(65, 91);		//A to Z: the maximum is excluded
				// Only blank cells get a random letter; letters of placed words are kept.
				if (elementText.text == " " || elementText.text == "*") {
					elementText.text = ((char)letter).ToString ();
				}
			}

		}
	}

	/// <summary>
	/// Compares the words to arrange them by length
	/// </summary>
	/// <param name="a">The first word.</param>
	/// <param name="b">The second word.</param>
	static int Comparer(string a, string b)
	{
		// Shorter words sort first; equal lengths fall back to string order, e.g. "ANT" < "CAT" <
		// "BEAR".
		var value = a.Length.CompareTo(b.Length);
		return value == 0 ? a.CompareTo(b) : value;    
	}

	/// <summary>
	/// Places Diagonal words.
	/// </summary>
	/// <returns><c>true</c>, if diagonals was placed, <c>false</c> otherwise.</returns>
	/// <param name="word">Word to arrange</param>
	/// <param name="row">Row to start from where text can't be placed ahead</param>
	/// <param name="col">Col.</param>
	/// <param name="dirx">Dirx.</param>
	/// <param name="diry">Diry.</param>
	bool PlaceDiagonals(string word, int row, int col, int dirx, int diry)
	{
		if (dirx > 0 && (row + word.Length >= 11))
			return false;

		if (dirx < 0 && (row - word.Length < 0))
			return false;

		if (diry > 0 && (col + word.Length >= 11))
			return false;

		if (diry < 0 && (col - word.Length < 0))
			return false;

		if (col == 10) {

			return false;
		}

		// Every cell is checked blank before any is written, so a rejected word leaves the board
		// unchanged.
		char[] letters = word.ToCharArray();
		for (int i = 0; i < letters.Length; i++)
		{
			if (_board[(i * dirx) + row, (i * diry) + col] != ' ')
				return false;
		}

		for (int i = 0; i < letters.Length; i++)
			_board[(i * dirx) + row, (i * diry) + col] = letters[i];

		return true;
	}

	/// <summary>
	/// Places the word in the puzzle grid.
	/// </summary>
	IEnumerator PlaceWords()
	{
		totalTimes++;
		print ("Total Time: " + totalTimes);
		// A restart re-enters here, so lists and labels from the aborted attempt are cleared
		// first.
		instantiatedWordsList.Clear ();
		pickedWords.Clear();
		GameObject[] corrects = GameObject.FindGameObjectsWithTag ("Correct");
		foreach (GameObject correct in corrects) {
			Destroy (correct);
		}
		int tries = 0;
		_board.Reset ();						//Resets the grid if any words previously placed
		_board.inRTL = true;				    //Actions are performed from RightToLeft
		// A space marks an empty cell; it is later shown as " " and replaced by a random letter.
		for (int i = 0; i < 11; i++) {
			for (int j = 0; j < 11; j++) {
				_board[i, j] = ' ';
			}
		}
		numberofwords = 0;
		int wordIndex =0 ;
		int totalDiagonals = 0;
		requiredDiagonals--;
		print (8-totalDiagonals +" Word needed");
		int toGenerate = 8;
		// Word count scales with the pool: up to 16 words gives 5, 17 to 24 gives 6, otherwise 8.
		if (allWords.Count <= 16) {
			toGenerate = 5;
		} else if (allWords.Count < 25) {
			toGenerate = 6;
		}
		numberofwords = totalDiagonals;
		while (numberofwords < toGenerate) {
			wordIndex = UnityEngine.Random.Range (0, allWords.Count);
			string wordToAdd = allWords [wordIndex];
			int check = _board.AddWord (wordToAdd);
			// tries counts failures across the whole attempt, not per word; the fourth failure
			// puts the words picked so far back in the pool, starts a fresh coroutine and ends
			// this one.
			while (check == -1) {
				tries++;
				string nextbest = string.Empty;
				// Falls back to the first shorter word in the list; Find gives null when none
				// exists, so the same word is tried again.
				if (wordIndex > 0)
				nextbest = allWords.Find (x => x.Length < wordToAdd.Length);
				if (!string.IsNullOrEmpty (nextbest) && nextbest.Length > 0) {
					wordToAdd = nextbest;
				}
				if(tries >3){
					print (tries);
					allWords.AddRange (pickedWords);
					StartCoroutine(PlaceWords ());
					yield break;
				}
				check = _board.AddWord (wordToAdd);
			}
			// Only new words are counted and removed from the pool, so the loop ends with
			// toGenerate distinct words.
			if (!pickedWords.Contains (wordToAdd)) {
				pickedWords.Add (wordToAdd);
				allWords.Remove (wordToAdd);
				numberofwords++;
			}
		}
			SetWordsInGrid ();
		yield return null;
		
	}

	public void SetWordsInGrid()
	{
		char[,] charBoard = _board.GetBoard;
		for (int i=0; i<11; i++) {
			for (int j=0; j<11; j++) {
				PlaceInRowCharacter (charBoard [i, j],i+1,j+1);			
			}
		}
		InstantiateWords (pickedWords);
		PopulateRandomGrid ();
		// Dictionary.Add throws on a repeated key, so GuessedWords must be empty when this runs.
		foreach (string key in Crossword.wordPlacedIn.Keys) {
			if(pickedWords.Contains(key)){			//Saving the words in Dictionary with starting Point where word is placed
				List<Point> numbers;
				Crossword.wordPlacedIn.TryGetValue(key, out numbers);
				GuessedWords.Add(key,numbers);
			}
		}
	}

	private void PlaceInRowCharacter(char letter, int row,int column)
	{
		string text = row + "/" + column + "/Text";
		GameObject.Find (text).GetComponent<Text> ().text = letter+"";
	}

	/// <summary>
	/// Sets the Best time record which player.
	/// </summary>
	private void SetBestTime()
	{
		string time = sql.getBestTime (puzzlename);
		// The stored best time is whole seconds, e.g. 125 shows as "02:05"; int.Parse throws if it
		// is not an integer string.
		int time_int = int.Parse (time);
		int min = time_int/60;
		int sec = time_int%60;
		// Each branch pads minutes and seconds to two digits.
		if (min < 10 && sec < 10) {
			BestTime.GetComponent<Text> ().text =  "0"+ min + ":0" + sec;
		}
		if (min < 10 && sec >= 10) {
			BestTime.GetComponent<Text> ().text =  "0"+ min + ":" + sec;
		}
		if (min >= 10 && sec < 10) {
			BestTime.GetComponent<Text> ().text =  min + ":0" + sec;
		}
		if (min >= 10 && sec >= 10) {
			BestTime.GetComponent<Text> ().text =  min + ":" + sec;
		}
	}

	/// <summary>
	/// Instantiates the words above the grid text box.
	/// </summary>
	/// <param name="words">Words.</param>
	public void InstantiateWords(List<string> words)
	{
		int i = 0;
		// Draws random picked words until each has one label; a repeated draw is skipped and
		// redrawn, so label order is shuffled.
		while (i < pickedWords.Count) {
			if (i == words.Count) {
				break;
			}
			int index = UnityEngine.Random.Range (0, pickedWords.Count);
			string word = pickedWords [index];
			if (instantiatedWordsList.Contains (word)) {
				continue;
			} else {
				GameObject instantiated = Instantiate (CorrectWord, Vector3.zero, Quaternion.identity) as GameObject;
				instantiated.tag = "Correct";
				instantiated.SetActive (true);
				instantiated.transform.SetParent (CorrectWordParent.transform);
				instantiated.GetComponentInChildren<Text> ().text = word;
				instantiated.transform.localScale = Vector3.one;
				i++;
				instantiatedWordsList.Add (word);
			}
		}
	}
}
