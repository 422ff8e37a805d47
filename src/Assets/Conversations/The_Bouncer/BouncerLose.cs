/*
 * Shows the Bouncer's loss line, then sets ResultBouncer to 1, counts the loss and calls Save.
 */
using UnityEngine;
using System.Collections;
public class BouncerLose : Conversation {
public override IEnumerator Proceed () {
	Set ("Bouncer_lose0", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
	yield return null;
	Quest ["ResultBouncer"] = 1;
	Quest ["LossesBouncer"] ++;
	Save ();
}}
