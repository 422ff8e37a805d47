/*
 * Plays a LittleDude lead-in and then starts the LittleDudeBattle3 fight. ResultLittleDude picks
 * the intro, and TheBiggestFanLosee sets it to 1, so a rematch after a loss gets the one-line
 * version instead of the seven-line one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanBattlee : Conversation
{
	public override IEnumerator Proceed()
	{
		// Any value other than 0 or 1 skips both intros but still reaches the Battle call below.
		if (Quest ["ResultLittleDude"] == 0)
		{
			Set ("TheBiggestFan_battlefirste0",    PlayerAction.Ok,"LittleDude", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_battlefirste1",    PlayerAction.Ok,"LittleDude", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_battlefirste2",    PlayerAction.Ok,"LittleDude", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_battlefirste3",    PlayerAction.Ok,"LittleDude", 1, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_battlefirste4",    PlayerAction.Ok,"LittleDude", 1, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_battlefirste5",    PlayerAction.Ok,"LittleDude", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_battlefirste6",    PlayerAction.Freeze,"LittleDude", 0, 100, TextAction.Clear);yield return null;
		}
		else if (Quest ["ResultLittleDude"] == 1)
		{
			Set ("TheBiggestFan_battleseconde0",    PlayerAction.Freeze,"LittleDude", 0, 100, TextAction.Clear);yield return null;
		}
		// The loss name matches TheBiggestFanLosee in this document. Battle is not yielded on, so
		// the coroutine finishes as soon as the call returns.
		Battle ("LittleDudeBattle3",EBooster.Bizarre,20,"TheBiggestFanWine","TheBiggestFanLosee",2);
	}
}
