/*
 * Plays the two-line win dialogue, sets LegendarySchool to 5 and ResultSmallBoss to 2, then calls
 * Legendary(0); Save is not called here.
 */
using UnityEngine;
using System.Collections;
public class SmallBossWin : Conversation {
public override IEnumerator Proceed () {
	Set ("SmallBoss_win0", PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear);
	yield return null;
	Set ("SmallBoss_win1", PlayerAction.Freeze, "SmallBoss", 1, 100, TextAction.Clear);
	yield return null;
	Quest ["LegendarySchool"] = 5;
	Quest ["ResultSmallBoss"] = 2;
	Legendary (0);
}}
