/*
 * Offers the board shop: a random one of four greetings asks yes or no, and on yes a random one of
 * four replies plays before the board shop scene opens.
 */
using UnityEngine;
using System.Collections;

public class ClerkBoardShop : Conversation
{
	public override IEnumerator Proceed()
	{
		// Random is never negative, so Random % 4 always selects suffix 0 to 3.
		Set("Clerk_shopb" + (Random % 4), PlayerAction.YesNo, "Clerk", 0, 100, TextAction.Clear);
		yield return null;
		
		if (Yes)
		{
			Set("Clerk_shopbyes" + (Random % 4), PlayerAction.Freeze, "Clerk", 0, 100, TextAction.Clear);
			yield return null;

		    Sounds.Play("Shop_Step_Inside");

			BoardShop();
		}
		else if (No)
		{
		}
	}
}
