/*
 * Serializable per-player data: deck limits and size, hand size, health and board slots.
 */
using UnityEngine;

[System.Serializable]
public class Player {
	public int deckMin;
	public int deckMax;
	public int deckSize;
	public int handSize;
	public int health;
	public GameObject[] boardSlot;
}
