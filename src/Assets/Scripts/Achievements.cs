using UnityEngine;
using System.Collections.Generic;

// Records the achievements the player earns; Steam's achievement service is not reached from here.
public class Achievements : MonoBehaviour
{
	public static bool IsInitialized
	{
		get { return instance != null; }
	}

	public static void Unlock( string achievementID )
	{
		if ( instance._unlocked.Contains( achievementID ) ) { return; }

		instance._unlocked.Add( achievementID );
		Debug.Log( "Achievement unlocked: " + achievementID );
	}

	private void Awake()
	{
		if ( IsInitialized ) { throw new System.Exception( "You can't have two achievement lists in the scene!" ); }
		instance = this;
	}

	[SerializeField]
	private List<string> _unlocked;

	private static Achievements instance;
}
