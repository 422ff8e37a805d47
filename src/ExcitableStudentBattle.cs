/*
 * Shows a frozen taunt, first-time if ResultExcitableStudent is 0 and rematch if it is 1, then
 * starts the battle with an IttleVillain booster and 10 gold as rewards, a single round to win,
 * and ExcitableStudentWin or ExcitableStudentLose as the follow-up.
 */
using UnityEngine;
using System.Collections;

public class ExcitableStudentBattle : Conversation
{
	public override IEnumerator Proceed()
	{
		if(Quest["ResultExcitableStudent"] == 0)
		{
			Set("ExcitableStudent_battlefirst0", PlayerAction.Freeze, "ExcitableStudent", 0, 100, TextAction.Clear);
		}
		else if(Quest["ResultExcitableStudent"] == 1)
		{
			Set("ExcitableStudent_battlesecond0", PlayerAction.Freeze, "ExcitableStudent", 0, 100, TextAction.Clear);
		}
		yield return null;
		
		Battle("ExcitableStudentBattle",
		       EBooster.IttleVillain, 10,
		       "ExcitableStudentWin", "ExcitableStudentLose", 1);
	}
}
