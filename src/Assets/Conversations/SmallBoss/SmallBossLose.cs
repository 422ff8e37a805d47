/*
 * Plays the three-line loss dialogue, then records ResultSmallBoss as 1, counts the loss and
 * saves, so later idle talks use the loss branch.
 */
using UnityEngine;
using System.Collections;
public class SmallBossLose : Conversation {
public override IEnumerator Proceed () {
	Set ("SmallBoss_lose0", PlayerAction.Ok, "SmallBoss", 0, 100, TextAction.Clear);
	yield return null;
	Set ("SmallBoss_lose1", PlayerAction.Ok, "HipSkater", 0, 100, TextAction.Clear);
	yield return null;
	Set ("SmallBoss_lose2", PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear);
	yield return null;
	Quest ["ResultSmallBoss"] = 1;
	Quest ["LossesSmallBoss"] ++;
	Save ();
}}
