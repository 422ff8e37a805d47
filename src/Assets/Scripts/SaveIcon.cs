/*
 * ShowSaveIcon restarts a countdown from _showTime on the registered instance and enables its
 * renderer; Update subtracts frame time and disables the renderer when the count reaches zero.
 * With no instance registered the call does nothing.
 */
using UnityEngine;

// The scene's save icon: shown a moment each time the game saves.
public class SaveIcon : MonoBehaviour
{
	[SerializeField]
	private float _showTime = 1f;

	private float counter;

	private static SaveIcon instance;

	public static void ShowSaveIcon()
	{
		if ( instance == null ) { return; }

		instance.counter = instance._showTime;
		instance.renderer.enabled = true;
	}

	private void Awake()
	{
		instance = this;
		renderer.enabled = false;
	}

	private void OnDestroy()
	{
		if ( instance == this ) { instance = null; }
	}

	private void Update()
	{
		if ( counter <= 0f ) { return; }

		counter -= Time.deltaTime;
		if ( counter <= 0f ) { renderer.enabled = false; }
	}
}
