/*
 * Shows one TheBiggestFan line chosen by ResultTheBiggestFan, then starts TheBiggestFanBattle;
 * TheBiggestFanLosef sets that flag to 1, so after a loss the second line is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanBattlef : Conversation
{
	public override IEnumerator Proceed()
	{
		if (Quest ["ResultTheBiggestFan"] == 0)
		{
			Set ("TheBiggestFan_battlefirstf0",    PlayerAction.Freeze,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
		}
		else if (Quest ["ResultTheBiggestFan"] == 1)
		{
			Set ("TheBiggestFan_battlesecondf0",    PlayerAction.Freeze,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
		}
		Battle ("TheBiggestFanBattle",EBooster.Mystery,200,"TheBiggestFanWinf","TheBiggestFanLosef",3);
	}
}
