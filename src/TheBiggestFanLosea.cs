/*
 * Plays the scene after losing the InternBattle that TheBiggestFanIdle starts, then records the
 * loss. A fifteen-line scene runs when ResultBattleStadium is 0 and a seven-line one when it is 1.
 * Afterwards that flag is forced to 1, so later losses here and the challenge intro in
 * TheBiggestFanIdle take the shorter path. Each Set is followed by yield return null, so one line
 * is queued per resume of the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanLosea : Conversation
{
	public override IEnumerator Proceed()
	{
		// Values other than 0 or 1 play no lines but still reach the flag updates below.
		if (Quest ["ResultBattleStadium"] == 0)
		{
			Set ("TheBiggestFan_losefirsta0",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta1",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta2",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta3",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta4",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta5",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta6",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta7",    PlayerAction.Ok,"Self", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta8",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta9",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta10",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta11",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta12",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta13",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirsta14",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
		}
		else if (Quest ["ResultBattleStadium"] == 1)
		{
			Set ("TheBiggestFan_loseseconda0",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconda1",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconda2",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconda3",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconda4",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconda5",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconda6",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
		}
		// These writes come after the last yield, so they run only if the enumerator is resumed
		// once more after the final line; a conversation abandoned mid-scene records nothing.
		Quest ["ResultBattleStadium"] = 1;
		// ResultIntern 1 marks an Intern loss; TheBiggestFanWina sets it to 2 on a win.
		Quest ["ResultIntern"] = 1;
		Quest ["LossesIntern"]++;
		Quest ["EverLostBattleStadium"] = 1;
		// Save is called only once all four flags above have been written.
		Save();
	}
}
