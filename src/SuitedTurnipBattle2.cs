/*
 * Opens the second suited turnip battle. The line shown depends on whether ResultSuitedTurnip is
 * still 0 or an earlier attempt changed it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuitedTurnipBattle2 : Conversation
{
	public SuitedTurnipBattle2 ()
	{
	}

	public override IEnumerator Proceed ()
	{
		if (Quest ["ResultSuitedTurnip"] == 0) {
			Set ("SuitedTurnip_battle2first0", PlayerAction.Freeze, "SuitedTurnip", 0, 100, TextAction.Clear, null);
			yield return null;
		} else {
			Set ("SuitedTurnip_battle2second0", PlayerAction.Freeze, "SuitedTurnip", 0, 100, TextAction.Clear, null);
			yield return null;
		}

		// This battle passes 10 where the rude skater battle passes 20. It routes to
		// SuitedTurnip2Win or SuitedTurnip2Lose.
		Battle ("SuitedTurnipBattle2", EBooster.Bizarre, 10, "SuitedTurnip2Win", "SuitedTurnip2Lose", 2);
	}
}
