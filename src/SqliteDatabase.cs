using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using SQLite4Unity3d;

/// <summary>
/// A Sqlite Exception exclusive to Sqlite startup activities
/// </summary>
public class SqliteException : Exception {

    /// <summary>
    /// The exception message
    /// </summary>
    /// <param name="message">Message.</param>
    public SqliteException (string message) : base (message) {

	}
}


public class SqliteDatabase
{
    private SQLiteConnection _connection;

    /// <summary>
    /// DatabaseName is used as a file name both under persistentDataPath and in the APK assets
    /// folder.
    /// </summary>
    public SqliteDatabase(string DatabaseName)
    {
        //The path to the database on the mobile device
        var dbPath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);


        //This only gets called the first time the app runs on the device.
        //It will copy the database over to the persistentDataPath so the app 
        //can write to it.
        if(!File.Exists(dbPath))
        {
            Debug.Log("Database not in Persistent path");
            // On Android the bundled database sits inside the APK, so it can only be read through
            // a jar:file URL and not with File IO. Its bytes are then written out as a plain file.
            WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);

      // Then save to Application.persistentDataPath

			while (!loadDB.isDone) {}
			// This only runs once isDone is true. A failed load writes nothing, so the next start
			// tries again; the written copy is the file that is later opened read-write.
			if (!string.IsNullOrEmpty (loadDB.error))
				throw new SqliteException ("Database not loaded: " + loadDB.error);
			File.WriteAllBytes(dbPath, loadDB.bytes);
			Debug.Log("Database written");            
        }

        var dbUri = string.Format("{0}",dbPath);
        // The Create flag means a missing file opens as a new empty database instead of throwing.
        _connection = new SQLiteConnection(dbUri, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create);
    }

    public IEnumerable<WordsTable> Get_Data_Words_Table()
    {
        return _connection.Table<WordsTable>();
    }

    public int ExecuteNonQuery(string query)
    {
        return _connection.Execute(query);
    }

    public int ExecuteNonQuery(string query, params object[] args)
    {
        return _connection.Execute(query, args);
    }

    public IEnumerable<TimeStars> Get_Data_TimeStar_Table()
    {
        return _connection.Table<TimeStars>();
    }
}
