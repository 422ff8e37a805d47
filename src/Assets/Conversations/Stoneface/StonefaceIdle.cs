/*
 * Plays Stoneface's idle talk. The first visit gets a two-line introduction. Later visits each get
 * one entry from a 16-step cycle held in Quest["StonefaceIdle"]. An entry shows the line whose key
 * ends in the counter, sometimes adds a follow-up line from another speaker, and then advances the
 * counter.
 */
using UnityEngine;
using System.Collections;
public class StonefaceIdle : Conversation {
public override IEnumerator Proceed () {
	if (Quest ["StonefaceIntro"] == 0) {
		Set ("Stoneface_intro0", PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
		yield return null;
		Set ("Stoneface_intro1", PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
		yield return null;
		// Setting the intro to 100 sends later visits to the cycle; this visit leaves the idle
		// counter unchanged.
		Quest ["StonefaceIntro"] = 100;
	} else {
		// Only counter values 2, 7 and 12 pass a seventh argument to Set, each with a different
		// number.
		if (Quest ["StonefaceIdle"] == 2) {
		Set ("Stoneface_idle" + Quest ["StonefaceIdle"], PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear, 8);
		yield return null;
	} else if (Quest ["StonefaceIdle"] == 7) {
		Set ("Stoneface_idle" + Quest ["StonefaceIdle"], PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear, 2);
		yield return null;
	} else if (Quest ["StonefaceIdle"] == 12) {
		Set ("Stoneface_idle" + Quest ["StonefaceIdle"], PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear, 12);
		yield return null;
	} else {
		Set ("Stoneface_idle" + Quest ["StonefaceIdle"], PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
		yield return null;
	}
	if (Quest ["StonefaceIdle"] == 0) {
		Set ("Stoneface_idle0x", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
		yield return null;
	} else if (Quest ["StonefaceIdle"] == 4) {
		Set ("Stoneface_idle4x", PlayerAction.Ok, "MagicalFox", 1, 100, TextAction.Clear);
		yield return null;
	} else if (Quest ["StonefaceIdle"] == 6) {
		Set ("Stoneface_idle6x", PlayerAction.Ok, "MagicalFox", 1, 100, TextAction.Clear);
		yield return null;
	} else if (Quest ["StonefaceIdle"] == 7) {
		Set ("Stoneface_idle7x", PlayerAction.Ok, "Stoneface", 1, 100, TextAction.Clear);
		yield return null;
	} else if (Quest ["StonefaceIdle"] == 15) {
		Set ("Stoneface_idle15x", PlayerAction.Ok, "Delinquent", 1, 100, TextAction.Clear);
		yield return null;
	}
		// Example: at 15 the player sees idle15 and then idle15x from Delinquent; the counter
		// becomes 16 and is reset to 0, because the reset tests for exactly 16.
		Quest["StonefaceIdle"]++;
		if (Quest ["StonefaceIdle"] == 16)
			Quest ["StonefaceIdle"] = 0;
	}
}}
