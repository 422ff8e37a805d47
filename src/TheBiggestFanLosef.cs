/*
 * Plays TheBiggestFan's loss scene: two lines if ResultTheBiggestFan is already 1 and four lines
 * for any other value. It then sets that flag and ResultBattleStadium to 1, counts the loss and
 * saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanLosef : Conversation
{
	public override IEnumerator Proceed()
	{
		if (Quest ["ResultTheBiggestFan"] == 1)
		{
			Set ("TheBiggestFan_losesecondf0",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondf1",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
		}
		else
		{
			Set ("TheBiggestFan_losefirstf0",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstf1",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstf2",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstf3",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
		}
		// Unlike the other loss handlers in this document, this one leaves EverLostBattleStadium
		// unchanged.
		Quest ["ResultBattleStadium"] = 1;
		Quest ["ResultTheBiggestFan"] = 1;
		Quest ["LossesTheBiggestFan"]++;
		Save();
	}
}
