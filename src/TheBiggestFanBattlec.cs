/*
 * Starts the green crystal battle, first showing an opening line chosen by ResultBattleStadium.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TheBiggestFanBattlec : Conversation
{
	public TheBiggestFanBattlec ()
	{
	}

	public override IEnumerator Proceed ()
	{
		// If ResultBattleStadium is neither 0 nor 1, no opening line is shown and the code goes
		// straight to Battle.
		if (Quest ["ResultBattleStadium"] == 0) {
			Set ("TheBiggestFan_battlefirstc0", PlayerAction.Freeze, "GreenCrystal", 0, 100, TextAction.Clear, null);
			yield return null;
		} else if (Quest ["ResultBattleStadium"] == 1) {
			Set ("TheBiggestFan_battlesecondc0", PlayerAction.Freeze, "GreenCrystal", 0, 100, TextAction.Clear, null);
			yield return null;
		}

		Battle ("GreenCrystalBattle", EBooster.Bizarre, 10, "TheBiggestFanWinc", "TheBiggestFanLosec", 2);
	}
}
