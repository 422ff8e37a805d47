/*
 * Chooses an idle line set from quest state, checking LegendaryTheCave == 2 first and then
 * ResultDelinquent being 0, 1 or 2. Every set indexes its text by the shared DelinquentIdle
 * counter and then advances it. The first three sets cycle through 0 to 3; the post-win set cycles
 * through 0 to 15 and adds extra exchanges with other speakers on some steps.
 */
using UnityEngine;
using System.Collections;

public class DelinquentIdle : Conversation
{
	public override IEnumerator Proceed()
	{
		if(Quest["LegendaryTheCave"] == 2)
		{
			// Indices 0, 1 and 2 pass 12 as the talkie value; index 3 passes none.
			if(Quest["DelinquentIdle"] <= 2) // 0,1,2
			{
				Set("Delinquent_idlea" + Quest["DelinquentIdle"], PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear, 12);
				yield return null;
			}
			else
			{
				Set("Delinquent_idlea" + Quest["DelinquentIdle"], PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
				yield return null;
			}
			
			// Example: after index 3 is shown, the counter goes to 4 and is reset to 0, so the
			// next talk plays index 0 again.
			Quest["DelinquentIdle"]++;
			
			if (Quest["DelinquentIdle"] == 4)
			{
				Quest["DelinquentIdle"] = 0;
			}
		}
		else if(Quest["ResultDelinquent"] == 0)
		{
			Set("Delinquent_idleb" + Quest["DelinquentIdle"], PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
			yield return null;
			
			Quest["DelinquentIdle"]++;
			
			if (Quest["DelinquentIdle"] == 4)
			{
				Quest["DelinquentIdle"] = 0;
			}
		}
		else if(Quest["ResultDelinquent"] == 1)
		{
			Set("Delinquent_idlec" + Quest["DelinquentIdle"], PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
			yield return null;
			
			Quest["DelinquentIdle"]++;
			
			if (Quest["DelinquentIdle"] == 4)
			{
				Quest["DelinquentIdle"] = 0;
			}
		}
		else if(Quest["ResultDelinquent"] == 2)
		{
 			// Only index 4 of this set passes a talkie value, 9.
 			if (Quest["DelinquentIdle"] == 4)
			{
				Set("Delinquent_idled" + Quest["DelinquentIdle"], PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear, 9);
				yield return null;
			}
			else
			{
				Set("Delinquent_idled" + Quest["DelinquentIdle"], PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
				yield return null;
			}

			//Additional lines
			if(Quest["DelinquentIdle"] == 2)
			{
				Set("Delinquent_idled2x", PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
				yield return null;
			}
			else if(Quest["DelinquentIdle"] == 6)
			{
				Set("Delinquent_idled6x", PlayerAction.Ok, "MagicalFox", 0, 100, TextAction.Clear);
				yield return null;
			}
			else if(Quest["DelinquentIdle"] == 8)
			{
				Set("Delinquent_idled8x", PlayerAction.Ok, "MagicalFox", 1, 100, TextAction.Clear);
				yield return null;
				Set("Delinquent_idled8x2", PlayerAction.Ok, "Delinquent", 1, 100, TextAction.Clear);
				yield return null;
			}
			else if(Quest["DelinquentIdle"] == 12)
			{
				Set("Delinquent_idled12x", PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
				yield return null;
			}
			else if(Quest["DelinquentIdle"] == 15)
			{
				Set("Delinquent_idled15x1", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
				yield return null;
				Set("Delinquent_idled15x2", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
				yield return null;
				Set("Delinquent_idled15x3", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
				yield return null;
				Set("Delinquent_idled15x4", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
				yield return null;
				Set("Delinquent_idled15x5", PlayerAction.Ok, "MagicalFox", 0, 100, TextAction.Clear);
				yield return null;
			}
			
			// This set wraps at 16 rather than 4, so indices 0 to 15 are all played before
			// repeating.
			Quest["DelinquentIdle"]++;
			
			if (Quest["DelinquentIdle"] == 16)
			{
				Quest["DelinquentIdle"] = 0;
			}
		}
	}
}
