/*
 * Cycles the little dude's stadium idle lines with the counter LittleDudeIdle. ResultLittleDude
 * picks the plain set when it is 0 and the b set for any other value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LittleDudeBattleStadiumIdle : Conversation
{
	public LittleDudeBattleStadiumIdle ()
	{
	}

	public override IEnumerator Proceed ()
	{
		if (Quest ["ResultLittleDude"] == 0) {
			// A counter of 3 gives the key "LittleDude_battlestadiumidle3". After that the counter
			// reaches 4 and wraps to 0.
			Set ("LittleDude_battlestadiumidle" + Quest ["LittleDudeIdle"], PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear, null);
			yield return null;

			Quest ["LittleDudeIdle"]++;
			if (Quest ["LittleDudeIdle"] == 4) {
				Quest ["LittleDudeIdle"] = 0;
			}
		} else {
			Set ("LittleDude_battlestadiumidleb" + Quest ["LittleDudeIdle"], PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear, null);
			yield return null;

			Quest ["LittleDudeIdle"]++;
			if (Quest ["LittleDudeIdle"] == 4) {
				Quest ["LittleDudeIdle"] = 0;
			}
		}
	}
}
