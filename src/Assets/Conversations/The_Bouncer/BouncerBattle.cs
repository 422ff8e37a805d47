/*
 * Shows a first or repeat challenge line depending on whether ResultBouncer is still 0, then
 * starts the Bouncer battle naming BouncerWin and BouncerLose.
 */
using UnityEngine;
using System.Collections;
public class BouncerBattle : Conversation {
public override IEnumerator Proceed () {
	if (Quest ["ResultBouncer"] == 0) {
		Set ("Bouncer_battlefirst0", PlayerAction.Freeze, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
	} else {
		Set ("Bouncer_battlesecond0", PlayerAction.Freeze, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
	}
	Battle ("BouncerBattle", EBooster.FateOfTheEarth, 10, "BouncerWin", "BouncerLose", 2);
}}
