/*
 * Offers the card shop. A one-time special prompt is used while ClerkBeta is 0 and any one of four
 * CardGod quests is at 100; otherwise a random one of four greetings is used. Accepting either
 * prompt plays a reply, the step-inside sound, and then opens the card shop scene.
 */
using UnityEngine;
using System.Collections;

public class ClerkCardShop : Conversation
{
	public override IEnumerator Proceed()
	{
		if (Quest["ClerkBeta"] == 0 &&
			(
				Quest["CardGodSmugFalconer"] == 100 ||
				Quest["CardGodFrogFan"] == 100 ||
				Quest["CardGodTwoFacedBoy"] == 100 ||
				Quest["CardGodBookworm"] == 100
			)
		   )
		{
			Set("Clerk_shopbeta0", PlayerAction.YesNo, "Clerk", 0, 100, TextAction.Clear);
			yield return null;

			if (Yes)
			{
				Set("Clerk_shopbetayes0", PlayerAction.Freeze, "Clerk", 0, 100, TextAction.Clear);
				yield return null;

				// This is set only on acceptance, so saying no leaves ClerkBeta at 0 and the
				// special prompt comes back on the next visit.
				Quest["ClerkBeta"] = 100;

                Sounds.Play("Shop_Step_Inside");

				Shop();
			}
			else if (No)
			{
			}
		}
		else
		{
			Set("Clerk_shopa" + (Random % 4), PlayerAction.YesNo, "Clerk", 0, 100, TextAction.Clear);
			yield return null;

			if (Yes)
			{
				Set("Clerk_shopayes" + (Random % 4), PlayerAction.Freeze, "Clerk", 0, 100, TextAction.Clear);
				yield return null;

				Sounds.Play("Shop_Step_Inside");

				Shop();
			}
			else if (No)
			{
			}
		}
	}
}
