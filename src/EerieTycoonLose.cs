/*
 * Plays two tycoon lines after the player loses, then records the loss and saves. A
 * ResultEerieTycoon of 1 switches EerieTycoonIdle to its d lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EerieTycoonLose : Conversation
{
	public EerieTycoonLose ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("EerieTycoon_lose0", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("EerieTycoon_lose1", PlayerAction.Ok, "EerieTycoon", 0, 100, TextAction.Clear, null);
		yield return null;

		// The loss count keeps growing across repeated defeats, while the result value is simply
		// overwritten.
		Quest ["ResultEerieTycoon"] = 1;
		Quest ["LossesEerieTycoon"]++;

		Save ();
	}
}
