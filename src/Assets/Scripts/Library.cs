using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.Globalization;
using Steamworks;

/// <summary>
/// Singleton card collection mapping card ID to copies owned, saved to Library.txt as one
/// "ID|Amount" line per owned card.
/// </summary>
public class Library : MonoBehaviour
{
	public static void Load( string[] lines )
	{
		instance.FromData( lines );
	}

	public static bool IsInitialized
	{
		get { return instance != null; }
	}

	public static int Count
	{
		get
		{
			int i = 0;
			foreach ( int ID in Unlocked ) { i++; }

			return i;
		}
	}

	public static IEnumerable<int> Unlocked
	{
		get
		{
			foreach ( Entry entry in instance._cards )
			{
				if ( entry.Amount > 0 )
				{
					yield return entry.ID;
				}
			}
		}
	}

	public static List<Entry> Copy()
	{
		List<Entry> copy = new List<Entry>();
		foreach ( Entry entry in instance._cards )
		{
			if ( entry.Amount > 0 )
			{
				copy.Add( entry.Copy() );
			}
		}

		return copy;
	}

	public static void Replace( List<Entry> newCollection )
	{
		instance._cards = newCollection;
	}

	public static Library Collection
	{
		get { return instance; }
	}

	public static string FilePath
	{
		get { return Application.persistentDataPath + "/Library.txt"; }
	}

	private void Awake()
	{
		if ( IsInitialized ) { throw new Exception( "You can't have two libraries in the scene!" ); }
		instance = this;

		// The debug flag takes priority over a saved file. Without either, DefaultData builds a
		// new collection and saves it.
		if ( DebugSettings.StartWithCompleteLibrary ) { CompleteData(); }
		else if ( System.IO.File.Exists( FilePath ) ) { FromData( FilePath.ReadAllLines() ); }
		else { DefaultData(); }
	}

	public static void Clear()
	{
		// Erase all card decks
		for ( int i = 0; i < 6; ++i )
		{
			DeckEditorController.ActiveDeck = DeckManagerController.filename + ( 1 + i );
			if ( DeckEditorController.FilePath.Exists() ) { DeckEditorController.FilePath.Delete(); }
		}
		instance._cards = new List<Entry>();
	}

	public static void Reset()
	{
		// Legendary awards are set before DefaultData, which then adds the starting cards on top
		// and saves, so both end up in the file.
		Collection._cards = new List<Entry>();

		// Awarding legendary cards according to faction progress.
		if ( Profile.Variables[ "Legendary0" ] >= 100 ) { Collection[ 129 ] = 1; }
		if ( Profile.Variables[ "Legendary1" ] >= 100 ) { Collection[ 130 ] = 1; }
		if ( Profile.Variables[ "Legendary2" ] >= 100 ) { Collection[ 127 ] = 1; }
		if ( Profile.Variables[ "Legendary3" ] >= 100 ) { Collection[ 132 ] = 1; }
		if ( Profile.Variables[ "Legendary4" ] >= 100 ) { Collection[ 126 ] = 1; }
		if ( Profile.Variables[ "Legendary5" ] >= 100 ) { Collection[ 128 ] = 1; }
		if ( Profile.Variables[ "Legendary6" ] >= 100 ) { Collection[ 131 ] = 1; }
		if ( Profile.Variables[ "Legendary7" ] >= 100 ) { Collection[ 133 ] = 1; }

		// Awarding beta legendary cards according to faction progress.
		if ( Profile.Variables[ "Beta0" ] >= 100 ) { Collection[ 183 ] = 1; }
		if ( Profile.Variables[ "Beta1" ] >= 100 ) { Collection[ 184 ] = 1; }
		if ( Profile.Variables[ "Beta2" ] >= 100 ) { Collection[ 185 ] = 1; }
		if ( Profile.Variables[ "Beta3" ] >= 100 ) { Collection[ 186 ] = 1; }

		Collection.DefaultData();
	}

	public static void UnlockAll()
	{
		instance._cards = new List<Entry>();
		instance.CompleteData();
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

	/// <summary>
	/// Linear search by ID. An unknown ID reads as 0, and setting one appends an entry even for 0.
	/// Zero entries are kept in memory but skipped by Unlocked, Copy and ToData.
	/// </summary>
	public int this[ int cardID ]
	{
		get
		{
			foreach ( Entry entry in _cards )
			{
				if ( entry.ID == cardID ) { return entry.Amount; }
			}

			return 0;
		}
		set
		{
			foreach ( Entry entry in _cards )
			{
				if ( entry.ID == cardID )
				{
					entry.Amount = value;
					return;
				}
			}

			_cards.Add( new Entry( cardID, value ) );
		}
	}

	public void Add( int cardID, int amount = 1 )
	{
		this[ cardID ] += amount;
	}

	public void Remove( int cardID, int amount = 1 )
	{
		// Counts floor at zero: owning 2 and removing 5 leaves 0.
		if ( this[ cardID ] <= amount ) { this[ cardID ] = 0; }
		else { this[ cardID ] -= amount; }
	}

	public string Save()
	{
		string s = ToData();
		SaveIcon.ShowSaveIcon();
		FilePath.WriteAllText( s );

		return s;
	}

	[Serializable]
	public class Entry
	{
		public int ID;
		public int Amount;

		public Entry( int id, int amount )
		{
			ID = id;
			Amount = amount;
		}

		public Entry Copy()
		{
			return new Entry( ID, Amount );
		}
	}

	private string ToData()
	{
		StringBuilder builder = new StringBuilder();
		foreach ( Entry entry in _cards )
		{
			if ( entry.Amount > 0 )
			{
				// Invariant culture keeps the text parseable by FromData whatever the device
				// locale.
				builder.AppendLine( string.Format( "{0}|{1}", entry.ID.ToString( CultureInfo.InvariantCulture ),
													entry.Amount.ToString( CultureInfo.InvariantCulture ) ) );
			}
		}

		return builder.ToString();
	}

	private void CompleteData()
	{
		// Use a specific seed for the starter deck.
		if ( !System.IO.File.Exists( DeckEditorController.FilePath ) || DebugSettings.AlwaysNewSaveFile )
		{
			DeckEditorController.ActiveDeck = DeckManagerController.filename + 1;
			DeckEditorController.FilePath.Delete();

			string seedCards = string.Empty;
			foreach ( int id in startingCards )
			{
				seedCards += id + ",";
			}

			StringBuilder deckBuilder = new StringBuilder();
			deckBuilder.AppendLine( 0.ToString() );
			deckBuilder.AppendLine( seedCards );
			DeckEditorController.FilePath.WriteAllText( deckBuilder.ToString() );
		}

		// Unlock all cards.
		for ( int i = 0; i < _cardDataPrefab.cards.Length; ++i )
		{
			// Card IDs are taken to be indices into the card data array, and each gets 10 copies.
			this[ i ] = 10;
		}
	}

	private void DefaultData()
	{
		foreach ( int id in startingCards )
		{
			// Duplicates in startingCards become counts: 94 is listed three times, so the player
			// starts with 3.
			this[ id ]++;
		}

		// Remove all other card decks
		for ( int i = 0; i < 6; ++i )
		{
			// ActiveDeck selects the file FilePath points to, so this loop leaves it on the sixth
			// deck until the next step resets it.
			DeckEditorController.ActiveDeck = DeckManagerController.filename + ( 1 + i );
			if ( DeckEditorController.FilePath.Exists() ) { DeckEditorController.FilePath.Delete(); }
		}

		// Add the starter deck.
		DeckEditorController.ActiveDeck = DeckManagerController.filename + 1;
		// Deck text is "0" followed by the IDs comma-separated with a trailing comma, e.g.
		// "88,88,94,...,7,".
		string seedCards = string.Empty;
		foreach ( int id in startingCards )
		{
			seedCards += id + ",";
		}

		StringBuilder builder = new StringBuilder();
		builder.AppendLine( 0.ToString() );
		builder.AppendLine( seedCards );
		DeckEditorController.FilePath.WriteAllText( builder.ToString() );

		Save();
	}

	private readonly static int[] startingCards = new int[] { 88, 88, 94, 94, 94, 2, 2, 15, 15, 86, 86, 86, 36, 36, 36, 10, 10, 10, 61, 61, 13, 13, 13, 7, 7 }; // must contain 25 cards.

	private void FromData( string[] lines )
	{
		foreach ( string s in lines )
		{
			if ( s.Trim().Length < 1 ) { continue; }

			string[] split = s.Split( '|' );
			// Add sums repeated IDs, and Load adds to whatever is already held rather than
			// replacing it. A line without '|' or with a non-number throws.
			Add( int.Parse( split[ 0 ], CultureInfo.InvariantCulture ), int.Parse( split[ 1 ], CultureInfo.InvariantCulture ) );
		}
	}

	[SerializeField]
	private List<Entry> _cards;
	[SerializeField]
	private CardData _cardDataPrefab;

	private static Library instance;
}
