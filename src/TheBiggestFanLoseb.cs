/*
 * Plays the scene after losing ClerkBattle, which TheBiggestFanWina starts once the Intern is
 * beaten, then records the loss against the Clerk. It follows the same pattern as the Intern loss
 * handler: ResultBattleStadium picks a fifteen-line first scene at 0 or an eight-line repeat at 1,
 * and is then set to 1 so later losses get the repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanLoseb : Conversation
{
	public override IEnumerator Proceed()
	{
		// ResultBattleStadium is shared with the Intern loss handler, so an earlier loss to the
		// Intern already sends this handler to the shorter scene.
		if (Quest ["ResultBattleStadium"] == 0)
		{
			Set ("TheBiggestFan_losefirstb0",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb1",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb2",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb3",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb4",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb5",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb6",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb7",    PlayerAction.Ok,"Self", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb8",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb9",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb10",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb11",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb12",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb13",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstb14",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
		}
		else if (Quest ["ResultBattleStadium"] == 1)
		{
			Set ("TheBiggestFan_losesecondb0",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondb1",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			// Only this line in the repeat scene passes 1 rather than 0 as the fourth argument.
			Set ("TheBiggestFan_losesecondb2",    PlayerAction.Ok,"Clerk", 1, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondb3",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondb4",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondb5",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondb6",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondb7",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
		}
		// These writes run only after the final line's yield is resumed, so a conversation ended
		// early leaves the loss unrecorded.
		Quest ["ResultBattleStadium"] = 1;
		Quest ["ResultClerk"] = 1;
		// LossesClerk is incremented, so it counts every loss across visits, while the Result
		// flags are simply overwritten with 1.
		Quest ["LossesClerk"]++;
		Quest ["EverLostBattleStadium"] = 1;
		// Save is called after all four writes.
		Save();
	}
}
