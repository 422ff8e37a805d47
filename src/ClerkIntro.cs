/*
 * Plays the two intro lines, marks ClerkIntro as done, then gives character slot 0 an icon whose
 * Buy action starts ClerkCardShop and whose Board action starts ClerkBoardShop.
 */
using UnityEngine;
using System.Collections;

public class ClerkIntro : Conversation
{
	public override IEnumerator Proceed()
	{
		Set("Clerk_intro0", PlayerAction.Ok, "Clerk", 0, 100, TextAction.Clear);
		yield return null;
		Set("Clerk_intro1", PlayerAction.Ok, "Clerk", 0, 100, TextAction.Clear);
		yield return null;
		
		Quest["ClerkIntro"] = 100;
		
		Room.Current.Character(0,
			new Room.Icon(
				ECharacter.Clerk,
				EAction.Buy, () => Room.Current.Converse("ClerkCardShop"),
				EAction.Board, () => Room.Current.Converse("ClerkBoardShop")));
	}
}
