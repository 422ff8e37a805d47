/*
 * Closes the TurnipCorp storyline in a dialogue among several speakers, then updates quest state,
 * the room's characters and the save. Two lines change depending on whether the BattleStadium
 * storyline is already marked complete with 100. Both storylines must reach 100 before the final
 * stage is opened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EerieTycoonWin2 : Conversation
{
	public EerieTycoonWin2 ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("EerieTycoon_win10", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, 29);
		yield return null;

		Set ("EerieTycoon_win11", PlayerAction.Ok, "MysteriousTurnip", 1, 100, TextAction.Clear, null);
		yield return null;

		// The same test at the later branch chooses win16 when it holds, where this one chooses
		// win12x, so the x suffix falls on opposite sides.
		if (Quest ["LegendaryBattleStadium"] == 100) {
			Set ("EerieTycoon_win12x", PlayerAction.Ok, "MysteriousTurnip", 0, 100, TextAction.Clear, null);
			yield return null;
		} else {
			Set ("EerieTycoon_win12", PlayerAction.Ok, "MysteriousTurnip", 0, 100, TextAction.Clear, null);
			yield return null;
		}

		Set ("EerieTycoon_win13", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("EerieTycoon_win14", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("EerieTycoon_win15", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
		yield return null;

		if (Quest ["LegendaryBattleStadium"] == 100) {
			Set ("EerieTycoon_win16", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
			yield return null;
		} else {
			Set ("EerieTycoon_win16x", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
			yield return null;
		}

		Quest ["LegendaryTurnipCorp"] = 100;
		Quest ["VisitedTurnipCorp"] = 100;

		Quest ["RudeSkaterLocation"] = 0;

		// LegendaryTurnipCorp was set to 100 just above, so in effect this depends only on
		// LegendaryBattleStadium.
		if (Quest ["LegendaryTurnipCorp"] == 100 && Quest ["LegendaryBattleStadium"] == 100) {
			Quest ["Final"] = 1;
			Quest ["VisitedTheBigChest"] = 0;
		}

		// Slot 0 now offers the tycoon with only a Talk action that opens the idle conversation,
		// with no battle option.
		Room.Current.Character (0, new Room.Icon (ECharacter.EerieTycoon,
			EAction.Talk,
			() => {
				Room.Current.Converse ("EerieTycoonIdle");
			}));

		// Slot 1 is called with only its index.
		Room.Current.Character (1);

		Save ();
	}
}
