/*
 * Plays the scene after a loss to GreenCrystal and then records it, with a ten-line scene when
 * ResultBattleStadium is 0 and a five-line one when it is 1. The flag handling matches the other
 * loss handlers: ResultBattleStadium is forced to 1, ResultGreenCrystal is set, LossesGreenCrystal
 * counts up, EverLostBattleStadium is set and Save is called last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanLosec : Conversation
{
	public override IEnumerator Proceed()
	{
		// ResultBattleStadium is shared by every stadium loss handler, so a loss to any earlier
		// opponent already selects the short scene here.
		if (Quest ["ResultBattleStadium"] == 0)
		{
			Set ("TheBiggestFan_losefirstc0",    PlayerAction.Ok,"GreenCrystal", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc1",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc2",    PlayerAction.Ok,"GreenCrystal", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc3",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc4",    PlayerAction.Ok,"GreenCrystal", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc5",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc6",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc7",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc8",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstc9",    PlayerAction.Ok,"GreenCrystal", 0, 100, TextAction.Clear);yield return null;
		}
		else if (Quest ["ResultBattleStadium"] == 1)
		{
			Set ("TheBiggestFan_losesecondc0",    PlayerAction.Ok,"GreenCrystal", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondc1",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondc2",    PlayerAction.Ok,"GreenCrystal", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondc3",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondc4",    PlayerAction.Ok,"GreenCrystal", 0, 100, TextAction.Clear);yield return null;
		}
		// These writes run only once the coroutine is resumed past the final line; values other
		// than 0 or 1 above skip the dialogue but still reach this point.
		Quest ["ResultBattleStadium"] = 1;
		Quest ["ResultGreenCrystal"] = 1;
		Quest ["LossesGreenCrystal"]++;
		Quest ["EverLostBattleStadium"] = 1;
		Save();
	}
}
