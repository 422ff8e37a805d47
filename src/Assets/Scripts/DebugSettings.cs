/*
 * Exposes four inspector-set flags as static read-only properties, all read from the one instance
 * that Awake registers; reading a flag before that Awake has run dereferences a null instance and
 * throws.
 */
using UnityEngine;

public class DebugSettings : MonoBehaviour
{
	public static bool IsInitialized
	{
		get { return instance != null; }
	}

	public static bool AlwaysNewSaveFile
	{
		get { return instance._alwaysNewSaveFile; }
	}

	public static bool StartRich
	{
		get { return instance._startRich; }
	}

	public static bool StartWithCompleteLibrary
	{
		get { return instance._startWithCompleteLibrary; }
	}

	public static bool UnlockAllLocations
	{
		get { return instance._unlockAllLocations; }
	}

	private void Awake()
	{
		// A second instance throws before assigning, so the first one stays registered.
		if ( IsInitialized ) { throw new System.Exception( "You can't have two debug settings in the scene!" ); }
		instance = this;
	}

	[SerializeField]
	private bool _alwaysNewSaveFile;
	[SerializeField]
	private bool _startRich;
	[SerializeField]
	private bool _startWithCompleteLibrary;
	[SerializeField]
	private bool _unlockAllLocations;

	private static DebugSettings instance;
}
