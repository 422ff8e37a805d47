/*
 * Chooses what TheBiggestFan says from the LegendaryBattleStadium stage: at 2 or below it offers a
 * fight, at 5 it rotates through one of two short line sets, and otherwise it rotates through the
 * general idle lines. The ranges ≤2, 3 or 4, 5 and ≥6 cover every integer, so exactly one branch
 * runs. Position in each rotation is kept in a Quest counter, so each visit continues where the
 * last stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TheBiggestFanIdle : Conversation
{
	public override IEnumerator Proceed()
	{
		if (Quest ["LegendaryBattleStadium"] <= 2)
		{
			Set ("TheBiggestFan_battleask0",    PlayerAction.YesNo,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			// If neither Yes nor No is set after the prompt, nothing more happens on this visit.
			if (Yes)
			{
				// Every loss handler in this document sets ResultBattleStadium to 1, so a
				// returning challenger gets the one-line intro.
				if (Quest ["ResultBattleStadium"] == 0)
				{
					Set ("TheBiggestFan_battlefirsta0",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
					Set ("TheBiggestFan_battlefirsta1",    PlayerAction.Ok,"Intern", 0, 100, TextAction.Clear);yield return null;
					Set ("TheBiggestFan_battlefirsta2",    PlayerAction.Ok,"Clerk", 0, 100, TextAction.Clear);yield return null;
					Set ("TheBiggestFan_battlefirsta3",    PlayerAction.Freeze,"Intern", 0, 100, TextAction.Clear);yield return null;
				}
				else if (Quest ["ResultBattleStadium"] == 1)
				{
					Set ("TheBiggestFan_battleseconda0",    PlayerAction.Freeze,"Intern", 0, 100, TextAction.Clear);yield return null;
				};
				// The win and loss names match TheBiggestFanWina and TheBiggestFanLosea in this
				// document.
				Battle ("InternBattle",EBooster.Bizarre,10,"TheBiggestFanWina","TheBiggestFanLosea",2);
			}
			else if (No)
			{
				Set ("TheBiggestFan_battleaskno0",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
				// Each visit shows TheBiggestFan_idleN and then TheBiggestFan_idleNx, then
				// advances N; for example N = 15 shows idle15 and idle15x, steps to 16 and wraps
				// to 0, so N cycles through 0 to 15.
				Set ("TheBiggestFan_idle"+Quest ["TheBiggestFanIdle"],    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
				Set ("TheBiggestFan_idle"+Quest ["TheBiggestFanIdle"]+"x",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
				Quest ["TheBiggestFanIdle"]++;
				if (Quest ["TheBiggestFanIdle"] == 16)
				{
					Quest ["TheBiggestFanIdle"] = 0;
				}
			}
		}
		else if (Quest ["LegendaryBattleStadium"] == 3 || Quest ["LegendaryBattleStadium"] == 4 || Quest ["LegendaryBattleStadium"] >= 6)
		{
			Set ("TheBiggestFan_idle"+Quest ["TheBiggestFanIdle"],    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Set ("TheBiggestFan_idle"+Quest ["TheBiggestFanIdle"]+"x",    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
			Quest ["TheBiggestFanIdle"]++;
			if (Quest ["TheBiggestFanIdle"] == 16)
			{
				Quest ["TheBiggestFanIdle"] = 0;
			}
		}
		else if (Quest ["LegendaryBattleStadium"] == 5)
		{
			if (Quest ["ResultTheBiggestFan"] == 0)
			{
				// The idleb and idlec sets share the TheBiggestFanIdleb counter, which wraps after
				// 3, so a change in ResultTheBiggestFan continues from the current index rather
				// than restarting at 0.
				Set ("TheBiggestFan_idleb"+Quest ["TheBiggestFanIdleb"],    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
				Quest ["TheBiggestFanIdleb"]++;
				if (Quest ["TheBiggestFanIdleb"] == 4)
				{
					Quest ["TheBiggestFanIdleb"] = 0;
				}
			}
			else
			{
				Set ("TheBiggestFan_idlec"+Quest ["TheBiggestFanIdleb"],    PlayerAction.Ok,"TheBiggestFan", 0, 100, TextAction.Clear);yield return null;
				Quest ["TheBiggestFanIdleb"]++;
				if (Quest ["TheBiggestFanIdleb"] == 4)
				{
					Quest ["TheBiggestFanIdleb"] = 0;
				}
			}
		}
	}
}
