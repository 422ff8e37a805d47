/*
 * Stores a location scene name; any class may set it, only this one reads it.
 */
using UnityEngine;

public class DeckSelectController : MonoBehaviour
{
	public static string LocationScene { private get; set; }
}
