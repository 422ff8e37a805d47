/*
 * Runs after the player beats the rude skater. The tycoon speaks, TurnipCorp moves to stage 5 and
 * the room is updated so the tycoon can be challenged. The state is then saved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RudeSkaterWin : Conversation
{
	public RudeSkaterWin ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("RudeSkater_win0", PlayerAction.Ok, "RudeSkater", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("RudeSkater_win1", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("RudeSkater_win2", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("RudeSkater_win3", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("RudeSkater_win4", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Quest ["ResultRudeSkater"] = 2;
		// Stage 5 takes EerieTycoonIdle out of its a and b sets, so ResultEerieTycoon now selects
		// the lines.
		Quest ["LegendaryTurnipCorp"] = 5;

		// Slot 0 becomes the skater with only a Talk action.
		Room.Current.Character (0, new Room.Icon (ECharacter.RudeSkater,
			EAction.Talk,
			() => {
				Room.Current.Converse ("RudeSkaterIdle");
			}));

		// Slot 1 is replaced by the tycoon with Talk and Battle actions, and Battle opens
		// EerieTycoonBattle.
		Room.Current.Character (1, new Room.Icon (ECharacter.EerieTycoon,
			EAction.Talk,
			() => {
				Room.Current.Converse ("EerieTycoonIdle");
			},
			EAction.Battle,
			() => {
				Room.Current.Converse ("EerieTycoonBattle");
			}));

		Save ();
	}
}
