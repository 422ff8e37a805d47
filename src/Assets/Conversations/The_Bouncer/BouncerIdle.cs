/*
 * Plays the Bouncer's idle talk and picks one of three line sets by Quest["ResultBouncer"]:
 * "idlea" while it is 0, "idleb" after a loss (1), and "idlec" for any other value. All three
 * share the Quest["BouncerIdle"] counter, which selects the line by its key suffix and advances
 * once per visit. The first two branches wrap the counter at 4 and the third at 16, each by an
 * equality test, so every branch relies on the counter being below its limit.
 */
using UnityEngine;
using System.Collections;
public class BouncerIdle : Conversation {
public override IEnumerator Proceed () {
	if (Quest ["ResultBouncer"] == 0) { //First time
		Set ("Bouncer_idlea" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		Quest["BouncerIdle"]++;
		// Four-step cycle: 3 advances to 4 and is reset to 0.
		if (Quest ["BouncerIdle"] == 4)
			Quest ["BouncerIdle"] = 0;
	} else if (Quest ["ResultBouncer"] == 1) { //Lost against the Bouncer
		Set ("Bouncer_idleb" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		Quest["BouncerIdle"]++;
		if (Quest ["BouncerIdle"] == 4)
			Quest ["BouncerIdle"] = 0;
	} else { //Won against the Bouncer
		// Six counter values pass a seventh argument to Set, each with a different number.
		if (Quest ["BouncerIdle"] == 3) {
			Set ("Bouncer_idlec" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear, 7);
			yield return null;
		} else if (Quest ["BouncerIdle"] == 6) {
			Set ("Bouncer_idlec" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear, 2);
			yield return null;
		} else if (Quest ["BouncerIdle"] == 8) {
			Set ("Bouncer_idlec" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear, 13);
			yield return null;
		} else if (Quest ["BouncerIdle"] == 9) {
			Set ("Bouncer_idlec" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear, 34);
			yield return null;
		} else if (Quest ["BouncerIdle"] == 13) {
			Set ("Bouncer_idlec" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear, 14);
			yield return null;
		} else if (Quest ["BouncerIdle"] == 15) {
			Set ("Bouncer_idlec" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear, 17);
			yield return null;
		} else {
			Set ("Bouncer_idlec" + Quest ["BouncerIdle"], PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
			yield return null;
		}
		// These follow-ups are separate ifs, not else-ifs, but each tests a distinct value, so at
		// most one runs. Value 15 gets both the extra argument above and two follow-up lines.
		if (Quest ["BouncerIdle"] == 0) {
		Set ("Bouncer_idlec0x", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		Set ("Bouncer_idlec0x2", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		}
		if (Quest ["BouncerIdle"] == 2) {
		Set ("Bouncer_idlec2x", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		Set ("Bouncer_idlec2x2", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		Set ("Bouncer_idlec2x3", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		}
		if (Quest ["BouncerIdle"] == 14) {
		Set ("Bouncer_idlec14x", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		Set ("Bouncer_idlec14x2", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		}
		if (Quest ["BouncerIdle"] == 15) {
		Set ("Bouncer_idlec15x", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		Set ("Bouncer_idlec15x2", PlayerAction.Ok, "Bouncer", 0, 100, TextAction.Clear);
		yield return null;
		}
		// Example: at 15 the player sees idlec15, idlec15x and idlec15x2; the counter then goes to
		// 16 and is reset to 0.
		Quest["BouncerIdle"]++;
		if (Quest ["BouncerIdle"] == 16)
			Quest ["BouncerIdle"] = 0;
	}
}}
