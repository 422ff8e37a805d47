/*
 * Shows a frozen taunt, first-time if ResultDelinquent is 0 and rematch if it is 1, then starts
 * the battle with a HealthyWeapon booster and 60 gold as rewards, three rounds to win, and
 * DelinquentWin or DelinquentLose as the follow-up.
 */
using UnityEngine;
using System.Collections;

public class DelinquentBattle : Conversation
{
	public override IEnumerator Proceed()
	{
		if(Quest["ResultDelinquent"] == 0)
		{
			Set("Delinquent_battlefirst0", PlayerAction.Freeze, "Delinquent", 0, 100, TextAction.Clear);
		}
		else if(Quest["ResultDelinquent"] == 1)
		{
			Set("Delinquent_battlesecond0", PlayerAction.Freeze, "Delinquent", 0, 100, TextAction.Clear);
		}
		yield return null;
		
		Battle("DelinquentBattle",
		       EBooster.HealthyWeapon, 60,
		       "DelinquentWin", "DelinquentLose", 3);
	}
}
