/*
 * Shows one line after a loss in the second suited turnip battle. It sets ResultSuitedTurnip to 1
 * and adds 1 to that battle's loss count, without saving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuitedTurnip2Lose : Conversation
{
	public SuitedTurnip2Lose ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("SuitedTurnip_battle2lose0", PlayerAction.Ok, "SuitedTurnip", 0, 100, TextAction.Clear, null);
		yield return null;

		Quest ["ResultSuitedTurnip"] = 1;
		Quest ["LossesSuitedTurnip2"]++;
	}
}
