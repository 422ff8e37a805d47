/*
 * Runs the first TurnipCorp scene with the suited turnip and the business casual man, then moves
 * the storyline to stage 2. It also resets the suited turnip's idle counter and battle result.
 * Finally it fills room slots 1 and 2 with their interaction icons, whose callbacks open later
 * conversations by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LegendaryTurnipCorp1 : Conversation
{
	public LegendaryTurnipCorp1 ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("LegendaryTurnipCorp_a0", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a1", PlayerAction.Ok, "SuitedTurnip", 1, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a2", PlayerAction.Ok, "SuitedTurnip", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a3", PlayerAction.Ok, "SuitedTurnip", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a4", PlayerAction.Ok, "SuitedTurnip", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a5", PlayerAction.Ok, "BusinessCasualMan", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("LegendaryTurnipCorp_a6", PlayerAction.Ok, "SuitedTurnip", 0, 100, TextAction.Clear, null);
		yield return null;

		Quest ["LegendaryTurnipCorp"] = 2;
		// A result of 0 makes SuitedTurnipBattle2 open with its "first" line.
		Quest ["SuitedTurnipIdle"] = 0;
		Quest ["ResultSuitedTurnip"] = 0;

		Quest ["Help_BusinessCasualMan"] = 100;

		// Slot 1 gets a Talk and a Battle action. Battle opens SuitedTurnipBattle2, which leads to
		// SuitedTurnip2Win or SuitedTurnip2Lose.
		Room.Current.Character (1, new Room.Icon (ECharacter.SuitedTurnip,
			EAction.Talk,
			() => {
				Room.Current.Converse ("SuitedTurnipIdle");
			},
			EAction.Battle,
			() => {
				Room.Current.Converse ("SuitedTurnipBattle2");
			}));

		// Slot 2 offers only Talk, for the business casual man's idle conversation.
		Room.Current.Character (2, new Room.Icon (ECharacter.BusinessCasualMan,
			EAction.Talk,
			() => {
				Room.Current.Converse ("BusinessCasualManIdle");
			}));
	}
}
