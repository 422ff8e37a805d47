/*
 * Loads a key-to-text table once, in Awake, from the relative path Text.txt and serves it through
 * the static Text instance's indexer; with no file the table stays empty and every lookup returns
 * its key.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Fetcher : MonoBehaviour
{
	public static bool IsInitialized
	{
		get { return instance != null; }
	}

	public static Fetcher Text
	{
		get { return instance; }
	}

	public static string FilePath
	{
		get { return "Text.txt"; }
	}

	// A key the table doesn't hold gives the key itself.
	public string this[ string key ]
	{
		get
		{
			string text;
			return _texts.TryGetValue( key, out text ) ? text : key;
		}
	}

	private void Awake()
	{
		if ( IsInitialized ) { throw new System.Exception( "You can't have two text fetchers in the scene!" ); }
		instance = this;

		if ( !File.Exists( FilePath ) ) { return; }
		foreach ( string line in File.ReadAllLines( FilePath ) )
		{
			int split = line.IndexOf( '|' );
			// Splits at the first '|' only, so "a|b|c" maps a to "b|c"; split > 0 drops lines with
			// no '|' or an empty key, and a repeated key keeps its last text.
			if ( split > 0 ) { _texts[ line.Substring( 0, split ) ] = line.Substring( split + 1 ); }
		}
	}

	private Dictionary<string, string> _texts = new Dictionary<string, string>();

	private static Fetcher instance;
}
