/*
 * Opens the BattleStadium storyline with the biggest fan. The only choice is a yes/no question,
 * which changes two lines. The code then moves the storyline to stage 2, clears the stadium battle
 * result and sets the fan's help flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LegendaryBattleStadium1 : Conversation
{
	public LegendaryBattleStadium1 ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("LegendaryBattleStadium_a0", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryBattleStadium_a1", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryBattleStadium_a2", PlayerAction.Ok, "TheBiggestFan", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryBattleStadium_a3", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;

		// YesNo takes the player's answer, which the Yes and No checks below read after the yield.
		Set ("LegendaryBattleStadium_a4", PlayerAction.YesNo, "TheBiggestFan", 0, 100, TextAction.Clear, null);
		yield return null;

		// If neither Yes nor No is set, both branch pairs are skipped and the dialogue goes
		// straight on to a7.
		if (Yes) {
			Set ("LegendaryBattleStadium_a5yes", PlayerAction.Ok, "TheBiggestFan", 0, 100, TextAction.Clear, null);
			yield return null;

			Set ("LegendaryBattleStadium_a6yes", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
			yield return null;
		} else if (No) {
			Set ("LegendaryBattleStadium_a5no", PlayerAction.Ok, "TheBiggestFan", 0, 100, TextAction.Clear, null);
			yield return null;

			Set ("LegendaryBattleStadium_a6no", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
			yield return null;
		}

		Set ("LegendaryBattleStadium_a7", PlayerAction.Ok, "TheBiggestFan", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryBattleStadium_a8", PlayerAction.Ok, "TheBiggestFan", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryBattleStadium_a9", PlayerAction.Ok, "TheBiggestFan", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryBattleStadium_a10", PlayerAction.Ok, "TheBiggestFan", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryBattleStadium_a11", PlayerAction.Ok, "TheBiggestFan", 0, 100, TextAction.Clear, 28);
		yield return null;

		// Stage 2 with a result of 0 is the state TheBiggestFanBattlec reads to choose its "first"
		// opening line.
		Quest ["LegendaryBattleStadium"] = 2;
		Quest ["ResultBattleStadium"] = 0;

		Quest ["Help_TheBiggestFan"] = 100;
	}
}
