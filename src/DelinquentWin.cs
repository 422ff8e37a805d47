/*
 * Plays the seven-line win exchange, with the last line freezing the player, then records the win
 * and opens legendary view 1.
 */
using UnityEngine;
using System.Collections;

public class DelinquentWin : Conversation
{
	public override IEnumerator Proceed()
	{
		Set("Delinquent_win0", PlayerAction.Ok, "Delinquent", 1, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_win1", PlayerAction.Ok, "Stoneface", 1, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_win2", PlayerAction.Ok, "Delinquent", 1, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_win3", PlayerAction.Ok, "Stoneface", 0, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_win4", PlayerAction.Ok, "MagicalFox", 1, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_win5", PlayerAction.Ok, "Delinquent", 1, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_win6", PlayerAction.Freeze, "Delinquent", 1, 100, TextAction.Clear);
		yield return null;
		
		// ResultDelinquent 2 switches DelinquentIdle to its sixteen-line set; LegendaryTheCave 4
		// is the value this step stores.
		Quest["LegendaryTheCave"] = 4;
		Quest["ResultDelinquent"] = 2;
		
		Legendary(1);
	}
}
