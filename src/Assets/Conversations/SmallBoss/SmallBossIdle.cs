/*
 * Plays one idle exchange with the small boss per run, branching on Quest["ResultSmallBoss"]
 * values 0, 1 and 2. The shared Quest["SmallBossIdle"] counter is appended to each text key and
 * advanced after the lines, so repeated talks step through numbered lines and wrap. Any other
 * result value shows nothing and leaves the counter unchanged.
 */
using UnityEngine;
using System.Collections;
public class SmallBossIdle : Conversation {
public override IEnumerator Proceed () {
	if (Quest ["ResultSmallBoss"] == 0) { //First time
		// With the counter at 2 the key built is "SmallBoss_idlea2".
		Set ("SmallBoss_idlea" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 0, 100, TextAction.Clear);
		yield return null;
		Quest["SmallBossIdle"]++;
		if (Quest ["SmallBossIdle"] == 4)
			Quest ["SmallBossIdle"] = 0;
	} else if (Quest ["ResultSmallBoss"] == 1) { //Lost against the boss
		// Only counter 2 passes the extra trailing argument 11 to the HipSkater reply; both paths
		// are otherwise identical.
		if (Quest ["SmallBossIdle"] == 2) {
			Set ("SmallBoss_idleb" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 0, 100, TextAction.Clear);
			yield return null;
			Set ("SmallBoss_idlebx" + Quest ["SmallBossIdle"], PlayerAction.Ok, "HipSkater", 0, 100, TextAction.Clear, 11);
			yield return null;
		} else {
			Set ("SmallBoss_idleb" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 0, 100, TextAction.Clear);
			yield return null;
			Set ("SmallBoss_idlebx" + Quest ["SmallBossIdle"], PlayerAction.Ok, "HipSkater", 0, 100, TextAction.Clear);
			yield return null;
		}
		Quest["SmallBossIdle"]++;
		if (Quest ["SmallBossIdle"] == 4)
			Quest ["SmallBossIdle"] = 0;
	} else if (Quest ["ResultSmallBoss"] == 2) { //Won against the boss
		// Counters 1, 3, 7 and 13 add trailing argument 11, counter 9 adds 4 and counter 12 adds
		// 10; every other counter uses the plain call.
		if (Quest ["SmallBossIdle"] == 1) {
			Set ("SmallBoss_idlec" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear, 11);
			yield return null;
		} else if (Quest ["SmallBossIdle"] == 3) {
			Set ("SmallBoss_idlec" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear, 11);
			yield return null;
		} else if (Quest ["SmallBossIdle"] == 7) {
			Set ("SmallBoss_idlec" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear, 11);
			yield return null;
		} else if (Quest ["SmallBossIdle"] == 9) {
			Set ("SmallBoss_idlec" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear, 4);
			yield return null;
		} else if (Quest ["SmallBossIdle"] == 12) {
			Set ("SmallBoss_idlec" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear, 10);
			yield return null;
		} else if (Quest ["SmallBossIdle"] == 13) {
			Set ("SmallBoss_idlec" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear, 11);
			yield return null;
		} else {
			Set ("SmallBoss_idlec" + Quest ["SmallBossIdle"], PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear);
			yield return null;
		}
		Quest["SmallBossIdle"]++;
		// This branch cycles through sixteen lines, 0 to 15, before resetting.
		if (Quest ["SmallBossIdle"] == 16)
			Quest ["SmallBossIdle"] = 0;
	}
}}
