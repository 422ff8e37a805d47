/*
 * Holds a slot's number and player; Start and Update do nothing.
 */
using UnityEngine;

public class CardSlot : MonoBehaviour {
    public int slotNumber;
    public int player;

    void Start() {
    }

    void Update() {
    }
}
