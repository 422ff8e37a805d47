/*
 * Runs after the second suited turnip battle is won, and at once starts a battle with the business
 * casual man. The Freeze line comes right before that battle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuitedTurnip2Win : Conversation
{
	public SuitedTurnip2Win ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("SuitedTurnip_battle2win0", PlayerAction.Ok, "SuitedTurnip", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("SuitedTurnip_battle2win1", PlayerAction.Ok, "SuitedTurnip", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("SuitedTurnip_battle2win2", PlayerAction.Freeze, "BusinessCasualMan", 0, 100, TextAction.Clear, null);
		yield return null;

		// Written before Battle is called, so the result is already set when the next fight
		// begins.
		Quest ["ResultSuitedTurnip"] = 2;

		Battle ("BusinessCasualManBattle", EBooster.Bizarre, 20, "BusinessCasualManWin", "BusinessCasualManLose", 2);
	}
}
