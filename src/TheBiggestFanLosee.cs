/*
 * Plays the scene after losing LittleDudeBattle3, which TheBiggestFanBattlee starts, and records
 * the loss. ResultBattleStadium selects a seven-line first scene or a six-line repeat, and is then
 * set to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanLosee : Conversation
{
	public override IEnumerator Proceed()
	{
		if (Quest ["ResultBattleStadium"] == 0)
		{
			Set ("TheBiggestFan_losefirste0",    PlayerAction.Ok,"LittleDude", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirste1",    PlayerAction.Ok,"LittleDude", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirste2",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirste3",    PlayerAction.Ok,"LittleDude", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirste4",    PlayerAction.Ok,"LittleDude", 1, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirste5",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirste6",    PlayerAction.Ok,"LittleDude", 1, 100, TextAction.Clear);yield return null;
		}
		else if (Quest ["ResultBattleStadium"] == 1)
		{
			Set ("TheBiggestFan_loseseconde0",    PlayerAction.Ok,"LittleDude", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconde1",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconde2",    PlayerAction.Ok,"LittleDude", 1, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconde3",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconde4",    PlayerAction.Ok,"LittleDude", 1, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_loseseconde5",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
		}
		Quest ["ResultBattleStadium"] = 1;
		// Setting ResultLittleDude to 1 makes the next TheBiggestFanBattlee visit show its
		// single-line intro instead of the seven-line one.
		Quest ["ResultLittleDude"] = 1;
		// The counter is LossesLittleDude3, matching the LittleDudeBattle3 name; it grows by one
		// per loss.
		Quest ["LossesLittleDude3"]++;
		Quest ["EverLostBattleStadium"] = 1;
		// Save runs after all the flag writes, which themselves wait until the coroutine is
		// resumed past the last line.
		Save();
	}
}
