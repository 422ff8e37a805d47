/*
 * Unity component that stores itself in a static Instance during Awake and exposes game-service
 * calls for sign-in, leaderboards, achievements and cloud saves, plus events for login, sign-out
 * and cloud results. On Android outside the editor, Awake calls init and stores its result in
 * IsAvailable.
 */
using UnityEngine;

public class NerdGPG : MonoBehaviour
{
	public delegate void OnLoginResultFunc( bool success, string data );
	public event OnLoginResultFunc OnLoggedIn;

	public delegate void OnSignedOutFunc();
	public event OnSignedOutFunc OnSignedOut;

	public delegate void OnCloudResultFunc( string result );
	public event OnCloudResultFunc OnCloudResult;

	/// <summary>
	/// Holds the most recently awoken component; it stays null until an Awake runs.
	/// </summary>
	private static NerdGPG instance = null;

	public static NerdGPG Instance
	{
		get { return instance; }
	}

	public static bool IsInitialized
	{
		get { return instance != null; }
	}

	/// <summary>
	/// Stays false unless Awake calls init on Android outside the editor.
	/// </summary>
	public static bool IsAvailable { get; private set; }

	private void Awake()
	{
		instance = this;
		if ( Variables.Platform == Variables.BuildPlatform.Android )
		{
			if ( !Application.isEditor ) { IsAvailable = init( null, gameObject.name ); }
		}
		else if ( Variables.Platform == Variables.BuildPlatform.iOS )
		{
		}
	}

	private void Start()
	{
		if ( Variables.Platform == Variables.BuildPlatform.Android )
		{
		}
		else if ( Variables.Platform == Variables.BuildPlatform.iOS )
		{
		}
	}

	public bool init( string clientId, string gameObjectName )
	{
		// A null or empty name falls back to this object's name, but only for the local parameter.
		if ( string.IsNullOrEmpty( gameObjectName ) )
		{
			gameObjectName = gameObject.name;
		}

		// Returns false as written, so Awake leaves IsAvailable false.
		return false;
	}

	public bool signIn()
	{
		return false;
	}

	public void signOut()
	{
	}

	public void showAllLeaderBoards()
	{
	}

	public void showLeaderBoards( string leaderBoardId )
	{
	}

	public void showAchievements()
	{
	}

	public void submitScore( string leaderBoardId, long score )
	{
	}

	public bool isSignedIn()
	{
		return false;
	}

	public void setGameObjectName( string gameObjectName )
	{
	}

	public void unlockAchievement( string achievementId )
	{
	}

	public void loadAchievements( bool bForceReload = false )
	{
	}

	public void incrementAchievement( string achievementId, int numSteps )
	{
	}

	public void saveToCloud( int keyNum, byte[] bytes )
	{
		// Null or zero-length arrays are logged as errors and rejected before any further work.
		if ( bytes == null || bytes.Length < 1 )
		{
			Debug.LogError( "Empty bytes param for saveToCloud" );
			return;
		}

	}

	public void loadFromCloud( int keyNum ) { }

	public byte[] getKeyLoadedData( int keyNum )
	{
		// Returns null for every keyNum.
		return null;
	}
}
