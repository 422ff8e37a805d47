/*
 * Holds a deck filename prefix and a return scene that only this class reads.
 */
using UnityEngine;

public class DeckManagerController : MonoBehaviour
{
	public static string filename = "Deck_";

	public static string ReturnScene { private get; set; }
}
