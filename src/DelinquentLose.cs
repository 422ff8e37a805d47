/*
 * Plays the four-line loss exchange, sets ResultDelinquent to 1 so the rematch taunt and idle set
 * c are used next, counts the loss, and saves progress.
 */
using UnityEngine;
using System.Collections;

public class DelinquentLose : Conversation
{
	public override IEnumerator Proceed()
	{
		Set("Delinquent_lose0", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_lose1", PlayerAction.Ok, "MagicalFox", 1, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_lose2", PlayerAction.Ok, "Stoneface", 1, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_lose3", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
		yield return null;
		
		Quest["ResultDelinquent"] = 1;
		Quest["LossesDelinquent"]++;
		Save();
	}
}
