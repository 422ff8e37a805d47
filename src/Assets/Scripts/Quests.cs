/*
 * Keeps quest progress as integers keyed by quest ID, on a single scene instance reached through
 * static members. On Awake the instance loads its text file from the persistent data folder if one
 * exists; otherwise it starts empty, because DefaultData adds nothing. Each line of the file is
 * "questID|progress", and Save writes the log back in that format and returns the text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.Globalization;
using Steamworks;

public class Quests : MonoBehaviour
{
	public static void Load( string[] lines )
	{
		instance.FromData( lines );
	}

	public static bool IsInitialized
	{
		get { return instance != null; }
	}

	public static Quests Log
	{
		get { return instance; }
	}

	public static string FilePath
	{
		get { return Application.persistentDataPath + "/Quests.txt"; }
	}

	public int this[ string questID ]
	{
		get
		{
			// A quest ID that is not in the log reads as progress 0.
			foreach ( Entry entry in _questLog )
			{
				if ( entry.QuestID == questID ) { return entry.Progress; }
			}

			return 0;
		}
		set
		{
			foreach ( Entry entry in _questLog )
			{
				if ( entry.QuestID == questID )
				{
					entry.Progress = value;
					return;
				}
			}

			// A new ID is appended on its first write.
			_questLog.Add( new Entry( questID, value ) );
		}
	}

	private void Awake()
	{
		// A second instance throws, so exactly one Quests may exist.
		if ( IsInitialized ) { throw new Exception( "You can't have two quest logs in the scene!" ); }
		instance = this;

		if ( System.IO.File.Exists( FilePath ) ) { FromData( FilePath.ReadAllLines() ); }
		else { DefaultData(); }

		if ( DebugSettings.UnlockAllLocations )
		{
			// For each ELocation value below _NUM, this sets "Unlock" plus the enum name to 100,
			// overriding any loaded progress.
			for ( int i = 0; i < (int)ELocation._NUM; ++i )
			{
				this[ "Unlock" + (ELocation)i ] = 100;
			}
		}
	}

	public static void Clear()
	{
		// Clear and Reset both empty the log. Because DefaultData adds nothing, the two currently
		// have the same effect.
		instance._questLog = new List<Entry>();
	}

	public static void Reset()
	{
		instance._questLog = new List<Entry>();
		instance.DefaultData();
	}

	private void OnApplicationPause( bool pause )
	{
		if ( pause )
		{
		}
	}

	private void OnDestroy()
	{
	}

	[Serializable]
	private class Entry
	{
		public string QuestID;
		public int Progress;

		public Entry( string quest, int progress )
		{
			QuestID = quest;
			Progress = progress;
		}
	}

	private void DefaultData()
	{
	}

	private void FromData( string[] lines )
	{
		foreach ( string s in lines )
		{
			if ( s.Trim().Length < 1 ) { continue; }

			string[] split = s.Split( '|' );
			// Goes through the static instance. A line without a numeric value after its first '|'
			// makes the parse throw.
			Log[ split[ 0 ] ] = int.Parse( split[ 1 ], CultureInfo.InvariantCulture );
		}
	}

	public String Save()
	{
		string s = ToData();
		SaveIcon.ShowSaveIcon();
		FilePath.WriteAllText( s );

		return s;
	}

	private string ToData()
	{
		StringBuilder builder = new StringBuilder();
		foreach ( Entry entry in _questLog )
		{
			builder.AppendLine( string.Format( "{0}|{1}", entry.QuestID, entry.Progress.ToString( CultureInfo.InvariantCulture ) ) );
		}

		return builder.ToString();
	}

	[SerializeField]
	private List<Entry> _questLog;

	private float previousSaveTime;

	private static Quests instance;
}
