/*
 * Picks a closing line by whether LegendaryTheCave is 100, sets several school and mall flags to
 * 100, adds a SmallBoss talk icon that starts SmallBossIdle, then saves.
 */
using UnityEngine;
using System.Collections;
public class SmallBossWin2 : Conversation {
public override IEnumerator Proceed () {
	Set ("SmallBoss_win10", PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear);
	yield return null;
	if (Quest ["LegendaryTheCave"] == 100) {
		Set ("SmallBoss_win11", PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear, 9);
		yield return null;
	} else {
		Set ("SmallBoss_win11b", PlayerAction.Ok, "SmallBoss", 1, 100, TextAction.Clear);
		yield return null;
	}
	
	Quest ["LegendarySchool"] = 100;
	Quest ["UnlockMall"] = 100;
	Quest ["Help_Mall"] = 100;
	Quest ["VisitedSchool"] = 100;
	// LegendarySchool was just set to 100, so this depends only on LegendaryTheCave.
	if (Quest ["LegendarySchool"] == 100 && Quest ["LegendaryTheCave"] == 100)
		Quest ["VisitedMall"] = 0;
	Room.Current.Character (1, new Room.Icon (ECharacter.SmallBoss, EAction.Talk, delegate {
		Room.Current.Converse ("SmallBossIdle");
	}, EAction.Null));
	Save ();
}}
