/*
 * Plays the scene after a loss to HipSkater and records it. ResultBattleStadium picks an
 * eleven-line scene at 0 or a six-line scene at 1, and afterwards is set to 1 so the next loss
 * anywhere in the stadium uses the shorter form. The loss is tallied in LossesHipSkater,
 * ResultHipSkater and EverLostBattleStadium are set to 1, and Save is called last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanLosed : Conversation
{
	public override IEnumerator Proceed()
	{
		// A value other than 0 or 1 plays no lines yet still records the loss below.
		if (Quest ["ResultBattleStadium"] == 0)
		{
			Set ("TheBiggestFan_losefirstd0",    PlayerAction.Ok,"HipSkater", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd1",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd2",    PlayerAction.Ok,"HipSkater", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd3",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd4",    PlayerAction.Ok,"HipSkater", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd5",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd6",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd7",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd8",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd9",    PlayerAction.Ok,"HipSkater", 1, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losefirstd10",    PlayerAction.Ok,"GreenCrystal", 0, 100, TextAction.Clear);yield return null;
		}
		else if (Quest ["ResultBattleStadium"] == 1)
		{
			Set ("TheBiggestFan_losesecondd0",    PlayerAction.Ok,"HipSkater", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondd1",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondd2",    PlayerAction.Ok,"HipSkater", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondd3",    PlayerAction.Ok,"SecurityGuard", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondd4",    PlayerAction.Ok,"HipSkater", 1, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_losesecondd5",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
		}
		// This code runs only after the final line's yield is resumed, so all four flag writes and
		// the Save happen at the end of the scene.
		Quest ["ResultBattleStadium"] = 1;
		Quest ["ResultHipSkater"] = 1;
		// LossesHipSkater is incremented rather than set, so it counts every loss across visits;
		// the Result flags are plain overwrites.
		Quest ["LossesHipSkater"]++;
		Quest ["EverLostBattleStadium"] = 1;
		Save();
	}
}
