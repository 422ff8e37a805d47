/*
 * Shows two Stoneface lines, then records the win by setting ResultStoneface to 2 and calls Save.
 */
using UnityEngine;
using System.Collections;
public class StonefaceWin : Conversation {
public override IEnumerator Proceed () {
	Set ("Stoneface_win0", PlayerAction.Ok, "Stoneface", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Stoneface_win1", PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
	yield return null;
	Quest ["ResultStoneface"] = 2;
	Save ();
}}
