/*
 * Holds the player profile as two name-keyed lists, one of integer values and one of text values,
 * on a single scene instance that static members reach. On Awake the instance reads a line-based
 * text file from the persistent data folder, or fills in defaults when there is no file. Save
 * writes the same format back out and returns it. Name, IsMale and the volume multipliers are
 * read-only views built from stored integers, and Update adds to a play-time counter about once
 * per second.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using Steamworks;

public class Profile : MonoBehaviour
{
	/// <summary>
	/// Merges the lines into the current values: names that are already present are overwritten and
	/// all other entries stay as they are, because FromData never clears the lists.
	/// </summary>
	public static void Load( string[] lines )
	{
		instance.FromData( lines );
	}

	public static bool IsInitialized
	{
		get { return instance != null; }
	}

	public static Profile Variables
	{
		get { return instance; }
	}

	public static int NameLength
	{
		get { return instance._nameLength; }
	}

	public static string FilePath
	{
		get { return Application.persistentDataPath + "/Profile.txt"; }
	}

	public static string Name
	{
		get
		{
			// A zero first character means no name was ever stored.
			if ( Variables[ "NameCharacter0" ] == 0 ) { return "CardPlaya"; } // so nobody has an empty name.

			string n = string.Empty;
			// Each character is stored as its own integer variable, NameCharacter0 up to
			// NameCharacter(length-1). For example, 65, 98, 0 gives "Ab".
			for ( int i = 0; i < instance._nameLength; ++i )
			{
				int c = Variables[ "NameCharacter" + i ];
				if ( c == 0 ) { break; } // it's the end.

				if ( Regex.IsMatch( ( (char)c ).ToString(), @"^[a-zA-Z0-9]" ) ) // validity check, allow only ASCII letters and digits
				{
					n += (char)c; // append the character
				}
			}

			if ( string.IsNullOrEmpty( n ) ) { n = "Corrupted"; } // if it's still empty, the data is corrupted.

			return n;
		}
	}
	
	public static bool IsMale
	{
		get
		{
			// Portrait indices 0 to 3 count as male. The default portrait is 0.
			return instance[ "Portrait" ] < 4;
		}
	}

	public int this[ string variable ]
	{
		get
		{
			// This is a linear search. A name that is not found reads as 0, so any missing integer
			// variable looks like a stored zero.
			foreach ( Entry entry in _variables )
			{
				if ( entry.Name == variable ) { return entry.Value; }
			}

			return 0;
		}
		set
		{
			foreach ( Entry entry in _variables )
			{
				if ( entry.Name == variable )
				{
					// This works inside foreach because Entry is a class: the change goes to the
					// object held in the list, not to a copy.
					entry.Value = value;
					return;
				}
			}

			// An unknown name is appended, so writing to any key creates it.
			_variables.Add( new Entry( variable, value ) );
		}
	}

	public string GetString( string variable )
	{
		foreach ( StringEntry entry in _stringVariables )
		{
			if ( entry.Name == variable ) { return entry.Value; }
		}

		return string.Empty;
	}

	public void SetString( string variable, string value )
	{
		foreach ( StringEntry entry in _stringVariables )
		{
			if ( entry.Name == variable )
			{
				entry.Value = value;
				return;
			}
		}

		_stringVariables.Add( new StringEntry( variable, value ) );
	}


	// Pref specific helper functions.
	public static float SoundVolumeMultiplier
	{
		get
		{
			// Stored as a percentage, so the default of 90 becomes 0.9.
			return instance[ "SoundVolume" ] / 100f;
		}
	}

	public static float MusicVolumeMultiplier
	{
		get
		{
			return instance[ "MusicVolume" ] / 100f;
		}
	}

	public static float AmbianceVolumeMultiplier
	{
		get
		{
			return instance[ "AmbianceVolume" ] / 100f;
		}
	}

	private void Awake()
	{
		// A second instance throws, so exactly one Profile may exist.
		if ( IsInitialized ) { throw new Exception( "You can't have two quest logs in the scene!" ); }
		instance = this;
		secondCounter = 0f;

		if ( System.IO.File.Exists( FilePath ) ) { FromData( FilePath.ReadAllLines() ); }
		else { DefaultData(); }

		// This runs after the load, so the debug gold amount replaces whatever value was saved.
		if ( DebugSettings.StartRich ) { this[ "Gold" ] = 4999; }
	}

	public static void Clear()
	{
		// Only the integer variables are dropped. Text values survive, and no defaults are
		// restored.
		instance._variables = new List<Entry>();
	}

	public static void Reset()
	{
		instance._variables = new List<Entry>();
		instance._stringVariables = new List<StringEntry>();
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

	private void Update()
	{
		secondCounter += Time.deltaTime;
		// Subtracting rather than zeroing keeps the leftover time. At most one second is counted
		// per frame, however long that frame was.
		if ( secondCounter > 1f )
		{
			secondCounter -= 1f;
			this[ "SecondsPlayed" ]++;
		}
	}

	[Serializable]
	private class Entry
	{
		public string Name;
		public int Value;

		public Entry( string name, int value )
		{
			Name = name;
			Value = value;
		}
	}

	[Serializable]
	private class StringEntry
	{
		public string Name;
		public string Value;

		public StringEntry( string name, string value )
		{
			Name = name;
			Value = value;
		}
	}

	private void DefaultData()
	{
		this[ "SecondsPlayed" ] = 0;
		this[ "Wins" ] = 0;
		this[ "Losses" ] = 0;
		this[ "Gold" ] = 0;
		this[ "Portrait" ] = 0;
		this[ "UnlockedBoard0" ] = 100;
		this[ "MusicVolume" ] = 100;
		this[ "SoundVolume" ] = 90;
		this[ "AmbianceVolume" ] = 90;
	}

	/// <summary>
	/// Each line is either "name||text", where any '|' in the text stands for a newline, or
	/// "name|integer". For example, "Motto||a|b" stores "a\nb".
	/// </summary>
	private void FromData( string[] lines )
	{
		foreach ( string s in lines )
		{
			// Blank lines are skipped.
			if ( s.Trim().Length < 1 ) { continue; }

			int separator = s.IndexOf( "||" );
			if ( separator != -1 )
			{
				string name = s.Substring( 0, separator );
				string data = s.Substring( separator + 2 ).Replace( '|', '\n' );
				SetString( name, data );
			}
			else
			{
				string[] split = s.Split( '|' );
				// An integer line needs a value after its first '|'. If that value is missing or
				// not a number, parsing throws.
				this[ split[ 0 ] ] = int.Parse( split[ 1 ], CultureInfo.InvariantCulture );
			}
		}
	}

	public String Save()
	{
		string s = instance.ToData();
		SaveIcon.ShowSaveIcon();
		FilePath.WriteAllText( s );

		return s;
	}

	private string ToData()
	{
		StringBuilder builder = new StringBuilder();
		// Integers are written first and text values second. The order does not matter on reading,
		// because FromData tells the two apart by "||".
		foreach ( Entry entry in _variables )
		{
			builder.AppendLine( string.Format( "{0}|{1}", entry.Name, entry.Value.ToString( CultureInfo.InvariantCulture ) ) );
		}

		foreach ( StringEntry entry in _stringVariables )
		{
			// Newlines are written as '|' so each value fits on one line. A '|' that was already
			// in the value reads back as a newline.
			string str = entry.Value.Replace( '\n', '|' );
			builder.AppendLine( string.Format( "{0}||{1}", entry.Name, str ) );
		}

		return builder.ToString();
	}

	[SerializeField]
	private List<Entry> _variables;
	[SerializeField]
	private List<StringEntry> _stringVariables;
	[SerializeField]
	private int _nameLength = 15;

	private static Profile instance;
	private float secondCounter;
}
