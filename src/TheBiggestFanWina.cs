/*
 * After an Intern win, shows two lines, sets ResultIntern to 2 and starts ClerkBattle, whose loss
 * name matches TheBiggestFanLoseb; ResultBattleStadium is left unchanged on a win.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TheBiggestFanWina : Conversation
{
	public override IEnumerator Proceed()
	{
		Set ("TheBiggestFan_wina0",    PlayerAction.Ok,"Intern", 1, 100, TextAction.Clear);yield return null;
		Set ("TheBiggestFan_wina1",    PlayerAction.Freeze,"Clerk", 0, 100, TextAction.Clear);yield return null;
		Quest ["ResultIntern"] = 2;
		Battle ("ClerkBattle",EBooster.Bizarre,20,"TheBiggestFanWinb","TheBiggestFanLoseb",2);
	}
}
