/*
 * Plays a fixed two-line exchange, the mysterious turnip and then the player, and leaves all quest
 * state unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MysteriousTurnipIdle : Conversation
{
	public MysteriousTurnipIdle ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("MysteriousTurnip_idle0", PlayerAction.Ok, "MysteriousTurnip", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("MysteriousTurnip_idle1", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear, null);
		yield return null;
	}
}
