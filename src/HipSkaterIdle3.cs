/*
 * Cycles the hip skater's idle lines with the counter HipSkaterIdleb. ResultHipSkater picks set c
 * when it is 0 and set d for any other value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HipSkaterIdle3 : Conversation
{
	public HipSkaterIdle3 ()
	{
	}

	public override IEnumerator Proceed ()
	{
		// Both sets share the counter and wrap it from 4 back to 0, so a key runs from idlec0 to
		// idlec3.
		if (Quest ["ResultHipSkater"] == 0) {
			Set ("HipSkater_idlec" + Quest ["HipSkaterIdleb"], PlayerAction.Ok, "HipSkater", 0, 100, TextAction.Clear, null);
			yield return null;

			Quest ["HipSkaterIdleb"]++;
			if (Quest ["HipSkaterIdleb"] == 4) {
				Quest ["HipSkaterIdleb"] = 0;
			}

		} else {
			Set ("HipSkater_idled" + Quest ["HipSkaterIdleb"], PlayerAction.Ok, "HipSkater", 0, 100, TextAction.Clear, null);
			yield return null;

			Quest ["HipSkaterIdleb"]++;
			if (Quest ["HipSkaterIdleb"] == 4) {
				Quest ["HipSkaterIdleb"] = 0;
			}
		}
	}
}
