/*
 * Plays one idle line per talk, chosen by the ClerkIdle counter; after index 15 is shown the
 * counter wraps to 0, so suffixes cycle through 0 to 15.
 */
using UnityEngine;
using System.Collections;

public class ClerkIdle : Conversation
{
	public override IEnumerator Proceed()
	{
		Set("Clerk_idle" + Quest["ClerkIdle"], PlayerAction.Ok, "Clerk", 0, 100, TextAction.Clear);
		yield return null;
		Quest["ClerkIdle"]++;
		if (Quest["ClerkIdle"] == 16)
		{
			Quest["ClerkIdle"] = 0;
		}
	}
}
