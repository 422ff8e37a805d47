/*
 * Picks the tycoon's idle line from quest progress and steps a shared counter,
 * Quest["EerieTycoonIdle"], so that each talk shows the next line in a set. While
 * LegendaryTurnipCorp is at most 4, ResultRudeSkater selects set a (0) or set b (1). Otherwise
 * ResultEerieTycoon selects set c (0), set d (1), or the longer set e. Sets a to d hold four lines
 * and set e holds sixteen. Every set uses the same counter, so moving between sets carries its
 * value over instead of starting again at 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EerieTycoonIdle : Conversation
{
	public EerieTycoonIdle ()
	{
	}

	public override IEnumerator Proceed ()
	{
		// The text key is the prefix followed by the counter, so a counter of 2 gives
		// "EerieTycoon_idlea2".
		if (Quest ["LegendaryTurnipCorp"] <= 4 && Quest ["ResultRudeSkater"] == 0) {
			Set ("EerieTycoon_idlea" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
			yield return null;

			// The counter runs 0, 1, 2, 3 and then back to 0: after idlea3 it becomes 4 and is
			// reset here.
			Quest ["EerieTycoonIdle"]++;
			if (Quest ["EerieTycoonIdle"] == 4) {
				Quest ["EerieTycoonIdle"] = 0;
			}
		} else if (Quest ["LegendaryTurnipCorp"] <= 4 && Quest ["ResultRudeSkater"] == 1) {
			Set ("EerieTycoon_idleb" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
			yield return null;

			Quest ["EerieTycoonIdle"]++;
			if (Quest ["EerieTycoonIdle"] == 4) {
				Quest ["EerieTycoonIdle"] = 0;
			}
		} else if (Quest ["ResultEerieTycoon"] == 0) {
			Set ("EerieTycoon_idlec" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
			yield return null;

			Quest ["EerieTycoonIdle"]++;
			if (Quest ["EerieTycoonIdle"] == 4) {
				Quest ["EerieTycoonIdle"] = 0;
			}
		} else if (Quest ["ResultEerieTycoon"] == 1) {
			Set ("EerieTycoon_idled" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
			yield return null;

			Quest ["EerieTycoonIdle"]++;
			if (Quest ["EerieTycoonIdle"] == 4) {
				Quest ["EerieTycoonIdle"] = 0;
			}
		} else {
			if (Quest ["EerieTycoonIdle"] == 1) {
				Set ("EerieTycoon_idlee" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, 33);
				yield return null;
			} else if (Quest ["EerieTycoonIdle"] == 4) {
				Set ("EerieTycoon_idlee" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, 32);
				yield return null;
			} else if (Quest ["EerieTycoonIdle"] == 5) {
				Set ("EerieTycoon_idlee" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, 29);
				yield return null;
			} else if (Quest ["EerieTycoonIdle"] == 8) {
				Set ("EerieTycoon_idlee" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, 2);
				yield return null;
			} else if (Quest ["EerieTycoonIdle"] == 10) {
				Set ("EerieTycoon_idlee" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, 33);
				yield return null;
			} else if (Quest ["EerieTycoonIdle"] == 11) {
				Set ("EerieTycoon_idlee" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, 21);
				yield return null;
			} else if (Quest ["EerieTycoonIdle"] == 12) {
				// Both steps use fixed keys, idlee12 and the follow-up idlee12x, and the counter
				// still advances only once.
				Set ("EerieTycoon_idlee12", PlayerAction.Ok, "EerieTycoon", 1, 100, TextAction.Clear, null);
				yield return null;
				Set ("EerieTycoon_idlee12x", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
				yield return null;
			} else if (Quest ["EerieTycoonIdle"] == 15) {
				Set ("EerieTycoon_idlee" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, 28);
				yield return null;
			} else {
				Set ("EerieTycoon_idlee" + Quest ["EerieTycoonIdle"], PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
				yield return null;
			}

			Quest ["EerieTycoonIdle"]++;
			// Set e wraps at 16: showing idlee15 raises the counter to 16, which is reset to 0.
			if (Quest ["EerieTycoonIdle"] == 16) {
				Quest ["EerieTycoonIdle"] = 0;
			}
		}
	}
}
