/*
 * Shows a first-time line when ResultSuitedTurnip is 0 and a repeat line otherwise, then calls
 * Battle and names SuitedTurnipWin and SuitedTurnipLose as the follow-up conversations.
 */
using System.Collections;
using UnityEngine;

public class SuitedTurnipBattle : Conversation {
	public override IEnumerator Proceed() {
		if (Quest["ResultSuitedTurnip"] == 0) {
			Set("SuitedTurnip_battlefirst0",PlayerAction.Freeze,"SuitedTurnip");
			yield return null;
			
		}
		else {
			Set("SuitedTurnip_battlesecond0",PlayerAction.Freeze,"SuitedTurnip");
			yield return null;
			
		}
		Battle("SuitedTurnipBattle", EBooster.FateOfTheEarth, 10, "SuitedTurnipWin", "SuitedTurnipLose", 2);
	}
}
