/*
 * Shows Stoneface's loss line, then sets ResultStoneface to 1, counts the loss and calls Save.
 */
using UnityEngine;
using System.Collections;
public class StonefaceLose : Conversation {
public override IEnumerator Proceed () {
	Set ("Stoneface_lose0", PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
	yield return null;
	Quest ["ResultStoneface"] = 1;
	Quest ["LossesStonefaceBooster"] ++;
	Save ();
}}
