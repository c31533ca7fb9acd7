/*
 * Row types that SQLite4Unity3d maps to the WordsTable and TimeStars tables. Each TimeStars row is
 * keyed by its required puzzle name.
 */
using UnityEngine;
using SQLite4Unity3d;

    public class WordsTable{
	
	public WordsTable()
	{
	}
	
	public int rowid { get; set; }
	public string Puzzles { get; set; }
	public string Packs { get; set; }
		public string Words { get; set; }
		
	}

	public class TimeStars{
	
	public TimeStars()
	{
	}
	
		[PrimaryKey,NotNull]
	public string PuzzleName { get; set; }
	public int rowid { get; set; }
	public string BestTime { get; set; }
	public string Stars { get; set; }

}
