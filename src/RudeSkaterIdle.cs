/*
 * Chooses RudeSkater's dialogue by checking the following in order: a pending dark-alley step,
 * then LegendaryTurnipCorp at 4 or 5, then a default sixteen-line loop. Every branch except the
 * dark-alley one reads and advances the shared RudeSkaterIdle counter. The TurnipCorp branches
 * wrap the counter when it reaches 4, and the default loop wraps it at 16. Some counter values use
 * the extended Set form, and others add follow-up lines from TallSkater, RudeSkater or HipSkater
 * keyed on the same value before it advances.
 */
using System.Collections;
using UnityEngine;

public class RudeSkaterIdle : Conversation {
	public override IEnumerator Proceed() {
		// This check comes first, so the dark-alley scene takes priority over any idle line.
		// Setting IntermissionDarkAlley to 2 makes the scene play once, and the scene leaves
		// RudeSkaterIdle untouched.
		if (Quest["IntermissionDarkAlley"] == 1) {
			Set("IntermissionDarkAlley_a3",PlayerAction.Ok,"RudeSkater");
			yield return null;
			
Set("IntermissionDarkAlley_a4",PlayerAction.Ok,"Self");
			yield return null;
			
Set("IntermissionDarkAlley_a5",PlayerAction.Ok,"RudeSkater");
			yield return null;
			
			Quest["IntermissionDarkAlley"] = 2;
			Quest["UnlockDarkAlley"] = 100;
			Quest["Help_DarkAlley"] = 100;
			Quest["VisitedSkatePark"] = 100;
		}
		else if (Quest["LegendaryTurnipCorp"] == 4) {
			// This branch shows 'b' lines while ResultRudeSkater is 0 and 'c' lines otherwise.
			// Only idleb0 uses the extended Set form.
			if (Quest["ResultRudeSkater"] == 0) {
				if (Quest["RudeSkaterIdle"] == 0) {
					Set("RudeSkater_idleb" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, 11);
					yield return null;
				}
				else {
					Set("RudeSkater_idleb" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater");
					yield return null;
				}
			}
			else {
				Set("RudeSkater_idlec" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater");
				yield return null;
			}
			
			Quest["RudeSkaterIdle"]++;
			// For example, a counter of 3 shows idleb3 or idlec3, then becomes 4 and resets to 0.
			if (Quest["RudeSkaterIdle"] == 4) {
				Quest["RudeSkaterIdle"] = 0;
			}
		}
		else if (Quest["LegendaryTurnipCorp"] == 5) {
			Set("RudeSkater_idled" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater");
			yield return null;
			
			Quest["RudeSkaterIdle"]++;
			if (Quest["RudeSkaterIdle"] == 4) {
				Quest["RudeSkaterIdle"] = 0;
			}
		}
		else {
			// The counter selects both the line key and, for 2, 4, 7, 9 and 15, the extended Set
			// form, whose last argument differs for each of those lines.
			if (Quest["RudeSkaterIdle"] == 2) {
				Set("RudeSkater_idle" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, 5);
				yield return null;
			}
			else if (Quest["RudeSkaterIdle"] == 4) {
				Set("RudeSkater_idle" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, 11);
				yield return null;
			}
			else if (Quest["RudeSkaterIdle"] == 7) {
				Set("RudeSkater_idle" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, 22);
				yield return null;
			}
			else if (Quest["RudeSkaterIdle"] == 9) {
				Set("RudeSkater_idle" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, 2);
				yield return null;
			}
			else if (Quest["RudeSkaterIdle"] == 15) {
				Set("RudeSkater_idle" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, 29);
				yield return null;
			}
			else {
				Set("RudeSkater_idle" + Quest["RudeSkaterIdle"], PlayerAction.Ok, "RudeSkater");
				yield return null;
			}
			
			// The follow-ups use the counter value before it increments. For example, at 6 the
			// player sees idle6 and then three more lines that alternate TallSkater, RudeSkater
			// and TallSkater.
			if (Quest["RudeSkaterIdle"] == 3) {
				Set("RudeSkater_idle3x",PlayerAction.Ok,"TallSkater");
				yield return null;
			}
			else if (Quest["RudeSkaterIdle"] == 6) {
				Set("RudeSkater_idle6x",PlayerAction.Ok,"TallSkater", 1);
				yield return null;
				
Set("RudeSkater_idle6x2",PlayerAction.Ok,"RudeSkater", 1);
				yield return null;
				
Set("RudeSkater_idle6x3",PlayerAction.Ok,"TallSkater");
				yield return null;
			}
			else if (Quest["RudeSkaterIdle"] == 11) {
				Set("RudeSkater_idle11x",PlayerAction.Ok,"TallSkater");
				yield return null;
			}
			else if (Quest["RudeSkaterIdle"] == 13) {
				Set("RudeSkater_idle13x",PlayerAction.Ok,"TallSkater");
				yield return null;
			}
			else if (Quest["RudeSkaterIdle"] == 14 && Quest["HipSkaterLocation"] == 0) {
				Set("RudeSkater_idle14x",PlayerAction.Ok,"HipSkater");
				yield return null;
			}
			
			// For example, 15 shows idle15 in the extended form, becomes 16 and resets to 0, so
			// the default keys run from idle0 to idle15.
			Quest["RudeSkaterIdle"]++;
			if (Quest["RudeSkaterIdle"] == 16) {
				Quest["RudeSkaterIdle"] = 0;
			}
		}
	}
}
