/*
 * Plays the tycoon's defeat lines, then moves TurnipCorp progress forward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EerieTycoonWin : Conversation
{
	public EerieTycoonWin ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("EerieTycoon_win0", PlayerAction.Ok, "EerieTycoon", 1, 100, TextAction.Clear, null);
		yield return null;

		Set ("EerieTycoon_win1", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		// This is the last line, and it uses Freeze instead of Ok.
		Set ("EerieTycoon_win2", PlayerAction.Freeze, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		// A result of 2 sends EerieTycoonIdle to its e lines.
		Quest ["ResultEerieTycoon"] = 2;
		Quest ["LegendaryTurnipCorp"] = 6;

		// Called only after both quest values are written.
		Legendary (6);
	}
}
