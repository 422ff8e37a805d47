/*
 * Names the active deck and derives its .txt file path under persistent data.
 */
using UnityEngine;

public class DeckEditorController : MonoBehaviour
{
	public static string ActiveDeck = "Deck_1";

	public static string FilePath
	{
		get { return Application.persistentDataPath + "/" + ActiveDeck + ".txt"; }
	}
}
