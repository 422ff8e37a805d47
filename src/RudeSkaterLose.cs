/*
 * Runs after the player loses to the rude skater, then records the loss and saves.
 * Quest["RudeSkater"] chooses between a six-line scene with the tycoon and a single line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RudeSkaterLose : Conversation
{
	public RudeSkaterLose ()
	{
	}

	public override IEnumerator Proceed ()
	{
		// This tests Quest["RudeSkater"], not ResultRudeSkater, and nothing in this method changes
		// it, so the branch depends on code elsewhere.
		if (Quest ["RudeSkater"] == 0) {
			Set ("RudeSkater_losefirst0", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
			yield return null;

			Set ("RudeSkater_losefirst1", PlayerAction.Ok, "RudeSkater", 1, 100, TextAction.Clear, null);
			yield return null;

			Set ("RudeSkater_losefirst2", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
			yield return null;

			Set ("RudeSkater_losefirst3", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
			yield return null;

			Set ("RudeSkater_losefirst4", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
			yield return null;

			Set ("RudeSkater_losefirst5", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
			yield return null;
		} else {
			Set ("RudeSkater_losesecond0", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
			yield return null;
		}

		// A result of 1 sends EerieTycoonIdle to its b lines, and RudeSkaterBattle to its "second"
		// opening.
		Quest ["ResultRudeSkater"] = 1;
		Quest ["LossesRudeSkater"]++;

		Save ();
	}
}
