/*
 * Answers the game's pack, puzzle, word, star and best-time questions by scanning whole tables
 * through one SqliteDatabase, which is opened when the manager is built. Every read walks the rows
 * in table order and matches names by exact, case-sensitive string equality. Writes are
 * parameterized UPDATE statements, so they change only rows that already exist. Stars and times
 * are stored and returned as strings, so any code that adds or compares stars parses them as
 * integers. A pack's star total is found by listing the pack's puzzles and then looking up each
 * puzzle's stars.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SQLite4Unity3d;



public class SqliteManager {
    private int NumberOfPuzzles;
    private string query = string.Empty;
    private SqliteDatabase sqlDB = new SqliteDatabase("WordSearch.sqlite");
    private List<string> packs = new List<string>();

    public SqliteManager() { }  //Constructor for the sqlite manager

    public string getStarsonPack(string packname)
    {
		int starsonpack = 0;
        List<string> list = getPuzzlesOfPack(packname);
		foreach (string s in list) {
			// A puzzle with no TimeStars row counts as 0, while a non-numeric Stars value makes
			// int.Parse throw.
			starsonpack += int.Parse(GetStarsonPuzzle (s));
		}
		return starsonpack+"";
    }

    public void SetStarsonPuzzle(string puzzle, string stars)
    {
		// Stars only ever rise: with 2 stored, a new 1 is ignored and a new 3 is written.
		if (int.Parse(GetStarsonPuzzle(puzzle)) < int.Parse(stars)) {
			this.query = "UPDATE TimeStars SET stars=? WHERE PuzzleName=?";
			sqlDB.ExecuteNonQuery(this.query, stars, puzzle);
		}
    }

    public string GetStarsonPuzzle(string puzzlename)
    {
		string stars = "0";

        IEnumerable<TimeStars> timeStars = sqlDB.Get_Data_TimeStar_Table();
        foreach (TimeStars row in timeStars)
        {
            if (row.PuzzleName.Equals(puzzlename))
            {
				stars = row.Stars;
                break;
            }
        }

		return stars;
    }

    public void SetBestTime(string puzzle, string time)
    {
        // Unlike stars, the time is overwritten without any comparison, and nothing is inserted
        // for a puzzle that has no row.
        this.query = "UPDATE TimeStars SET BestTime= ? WHERE PuzzleName= ?";
        sqlDB.ExecuteNonQuery(this.query, time, puzzle);
    }
    public string getBestTime(string puzzle)
    {
        string BestTime = "0";
        this.query = "SELECT PuzzleName, BestTime FROM TimeStars";
        IEnumerable<TimeStars> timeStars = sqlDB.Get_Data_TimeStar_Table();
        foreach (TimeStars row in timeStars)
        {
            if (row.PuzzleName.Equals(puzzle))
            {
                BestTime = row.BestTime;
                break;
            }
        }
        return BestTime;
    }

    public List<string> getPuzzlesOfPack(string packname)
    {
		packs = new List<string>();
		NumberOfPuzzles = 0;
        List<string> puzzles = new List<string>();

        IEnumerable<WordsTable> rows = sqlDB.Get_Data_Words_Table();
        foreach (WordsTable row in rows)
        {
            if(row.Packs.Equals(packname))
            {
                NumberOfPuzzles++;
				puzzles.Add (row.Puzzles);
            }
        }
        return puzzles;
    }

	public int getPuzzles(string packname)
	{
		packs = new List<string>();
		NumberOfPuzzles = 0;

		IEnumerable<WordsTable> rows = sqlDB.Get_Data_Words_Table();
		foreach (WordsTable row in rows)
		{
			if(row.Packs.Equals(packname))
			{
				NumberOfPuzzles++;
			}
		}
		return NumberOfPuzzles;
	}

	public List<string> getPacks()
	{
		packs = new List<string>();
		string data = string.Empty;
		query = "SELECT * FROM WordsTable";

		IEnumerable<WordsTable> rows = sqlDB.Get_Data_Words_Table();
		foreach (WordsTable row in rows)
		{
			data = row.Packs;
			// Keeps pack names in first-seen order and skips repeats.
			if(packs.Contains(data))
			{
				continue;
			}
			packs.Add(data);
		}
		return packs;
	}

	public List<string> getwordsofpuzzle(string puzzlename){

		string word = string.Empty;
		List<string> wordList = new List<string>();

		IEnumerable<WordsTable> rows = sqlDB.Get_Data_Words_Table();
		foreach (WordsTable row in rows)
		{
			// Only the first matching row is used. With no match, splitting the empty string gives
			// one empty entry, and "CAT,DOG" gives CAT and DOG with no trimming.
			if (row.Puzzles.Equals (puzzlename)) {
				word = row.Words;
				break;
			}
		}
		string[] words = word.Split(',');

		for(int i=0;i<words.Length;i++)
		{
			wordList.Add(words[i]);
		}
		return wordList;
	}

}
