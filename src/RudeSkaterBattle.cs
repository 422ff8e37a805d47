/*
 * Plays a short opening line and then starts the rude skater battle. The opening line depends on
 * whether ResultRudeSkater is still 0 or a battle has already been fought.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RudeSkaterBattle : Conversation
{
	public RudeSkaterBattle ()
	{
	}

	public override IEnumerator Proceed ()
	{
		if (Quest ["ResultRudeSkater"] == 0) {
			Set ("RudeSkater_battlefirst0", PlayerAction.Freeze, "RudeSkater", 0, 100, TextAction.Clear, null);
			yield return null;
		} else {
			Set ("RudeSkater_battlesecond0", PlayerAction.Freeze, "RudeSkater", 0, 100, TextAction.Clear, null);
			yield return null;
		}

		// The two names after the number are the conversations to run afterward, RudeSkaterWin and
		// then RudeSkaterLose.
		Battle ("RudeSkaterBattle", EBooster.Bizarre, 20, "RudeSkaterWin", "RudeSkaterLose", 2);
	}
}
