/*
 * Creates the game's shared service objects once and keeps them across scene loads by parenting
 * them under a persistent object. Awake instantiates each configured prefab whose type has no live
 * instance yet, and adds the Google Play games component only on Android. LoadLevel records the
 * scene being left. Save stamps a save number, writes the profile, library and quest files, and,
 * when a signed-in cloud service is available, joins them with six deck files into one
 * '#'-separated string for upload.
 */
using UnityEngine;
using System.Text;
using Steamworks;

public class Services : MonoBehaviour
{
	[SerializeField]
	private Quests _questLog;
	[SerializeField]
	private Fetcher _textFetcher;
	[SerializeField]
	private Library _library;
	[SerializeField]
	private Profile _profile;
	[SerializeField]
	private DebugSettings _debugSettings;
	[SerializeField]
	private Variables _variables;
	[SerializeField]
	private Achievements _achievements;
	[SerializeField]
	private NerdGPG _nerdGPG;

	private static Services instance;

	public static string PreviousScene { get; private set; }
	public static string TransferMessage { get; set; }

	private void Awake()
	{
		// Any later copy, for example one in a scene loaded again, destroys itself, so the first
		// Services object stays the only one.
		if ( instance != null ) { Destroy( gameObject ); return; }
		PreviousScene = "Map";
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		instance = this;
		// The created services become children of this object, so they also survive scene changes.
		DontDestroyOnLoad( gameObject );

		// Debug settings and variables are created first; the Profile and Quests Awake methods
		// read DebugSettings flags.
		if ( !DebugSettings.IsInitialized ) { Create( _debugSettings ); }
		if ( !Variables.IsInitialized ) { Create( _variables ); }
		if ( !Quests.IsInitialized ) { Create( _questLog ); }
		if ( !Fetcher.IsInitialized ) { Create( _textFetcher ); }
		if ( !Library.IsInitialized ) { Create( _library ); }
		if ( !Profile.IsInitialized ) { Create( _profile ); }
		if ( !Achievements.IsInitialized ) { Create( _achievements ); }
		if ( Variables.Platform == Variables.BuildPlatform.Android )
		{
			if ( !NerdGPG.IsInitialized ) { Create( _nerdGPG ); }
		}
	}

	private void Create( Component objectToCreate )
	{
		( Instantiate( objectToCreate ) as Component ).gameObject.transform.parent = transform;
	}

	public static void LoadLevel( string newScene )
	{
		// This records the scene being left, so PreviousScene starts as "Map" until the first
		// LoadLevel call.
		PreviousScene = Application.loadedLevelName;
		// A null or empty name falls back to the map scene.
		if ( string.IsNullOrEmpty( newScene ) ) { newScene = "Map"; }

		Application.LoadLevel( newScene );
	}

	public static void Save()
	{
		System.TimeSpan ts = System.DateTime.Now - new System.DateTime( 2014, 1, 1 );
		// The number of whole seconds since a fixed reference moment. A later save gets a larger
		// number.
		int saveNumber = (int)ts.TotalSeconds;
		// This is set before the profile is saved, so the number is in the profile text as well as
		// at the start of the cloud string.
		Profile.Variables[ "SaveNumber" ] = saveNumber;
		// The three local files are written whether or not the cloud upload happens.
		string profile = Profile.Variables.Save();
		string library = Library.Collection.Save();
		string quests = Quests.Log.Save();
		if ( NerdGPG.IsAvailable )
		{
			if ( NerdGPG.Instance.isSignedIn() )
			{
				// The layout is number#profile#library#quests, followed by one section for each of
				// six deck slots.
				string dataString = saveNumber.ToString() + "#" + profile + "#" + library + "#" + quests;
				string activeDeck = DeckEditorController.ActiveDeck;
				for ( int i = 0; i < 6; ++i )
				{
					// The deck path depends on ActiveDeck, so each slot is selected in turn and
					// the player's deck is restored afterwards.
					DeckEditorController.ActiveDeck = "Deck_" + ( i + 1 );
					dataString += "#";
					// A missing deck file leaves an empty section, which keeps later sections in
					// their positions.
					if ( System.IO.File.Exists( DeckEditorController.FilePath ) )
					{
						dataString += DeckEditorController.FilePath.ReadAllText();
					}
				}
				DeckEditorController.ActiveDeck = activeDeck;

				NerdGPG.Instance.saveToCloud( 0, Encoding.UTF8.GetBytes( dataString ) );

				Debug.Log( "sent " + dataString.Length + " bytes of data to google cloud" );
			}
			else
			{
				Debug.Log( "Services.Save: wasn't logged in to google plus." );
			}
		}
		else
		{
			Debug.Log( "Services.Save: NerdGPG wasn available." );
		}
	}
}
