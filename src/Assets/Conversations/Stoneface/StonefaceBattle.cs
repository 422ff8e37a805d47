/*
 * Asks the player a yes/no question as Stoneface: yes leads to one frozen line and then a battle,
 * no leads to two closing lines.
 */
using UnityEngine;
using System.Collections;
public class StonefaceBattle : Conversation {
public override IEnumerator Proceed () {
	Set ("Stoneface_battle0", PlayerAction.YesNo, "Stoneface", 0, 100, TextAction.Clear);
	yield return null;
	if (Yes) {
		Set ("Stoneface_battleyes0", PlayerAction.Freeze, "Stoneface", 0, 100, TextAction.Clear);
		yield return null;
		// The two conversation names passed here match the StonefaceWin and StonefaceLose classes.
		Battle ("StonefaceBattle", EBooster.IttleVillain, 5, "StonefaceWin", "StonefaceLose", 2);
	} else {
		Set ("Stoneface_battleno0", PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
		yield return null;
		Set ("Stoneface_battleno1", PlayerAction.Ok, "Stoneface", 1, 100, TextAction.Clear);
		yield return null;
	}
}}
