/*
 * Plays the tycoon's introduction scene as a fixed fifteen-line exchange with the player and the
 * rude skater, with no branches. At the end it moves TurnipCorp to stage 4 and resets the skater's
 * idle counter. It then sets the tycoon's help flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LegendaryTurnipCorp2 : Conversation
{
	public LegendaryTurnipCorp2 ()
	{
	}

	public override IEnumerator Proceed ()
	{
		// Only this first line passes 1 as the fourth argument. Every later line passes 0.
		Set ("LegendaryTurnipCorp_a10", PlayerAction.Ok, "EerieTycoon", 1, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a11", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a12", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a13", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a14", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a15", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a16", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a17", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a18", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a19", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a20", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a21", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a22", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a23", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a24", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
		yield return null;

		// Stage 4 still meets the LegendaryTurnipCorp <= 4 test in EerieTycoonIdle, so the tycoon
		// keeps using the lines chosen by ResultRudeSkater until RudeSkaterWin sets stage 5.
		Quest ["LegendaryTurnipCorp"] = 4;
		// Resetting the counter makes the skater's idle lines start from the first one.
		Quest ["RudeSkaterIdle"] = 0;

		Quest ["Help_EerieTycoon"] = 100;
	}
}
