/*
 * Finishes the cave thread: plays three lines, marks the cave legendary and visit as complete,
 * unlocks the mall with its help flag, gives slot 2 a Delinquent icon whose Talk action opens
 * DelinquentIdle, and saves.
 */
using UnityEngine;
using System.Collections;

public class DelinquentWin2 : Conversation
{
	public override IEnumerator Proceed()
	{
		Set("Delinquent_win10", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_win11", PlayerAction.Ok, "Stoneface", 1, 100, TextAction.Clear);
		yield return null;
		Set("Delinquent_win12", PlayerAction.Ok, "Delinquent", 0, 100, TextAction.Clear);
		yield return null;
		
		Quest["LegendaryTheCave"] = 100;
		Quest["UnlockMall"] = 100;
		Quest["Help_Mall"] = 100;
		Quest["VisitedTheCave"] = 100;
		
		// LegendaryTheCave was set to 100 just above, so only LegendarySchool decides whether
		// VisitedMall is reset to 0 here.
		if(Quest["LegendarySchool"] == 100 && Quest["LegendaryTheCave"] == 100)
		{
			Quest["VisitedMall"] = 0;
		}
		
		Room.Current.Character(2,
            new Room.Icon(ECharacter.Delinquent, EAction.Talk, () => Room.Current.Converse("DelinquentIdle")));
		
		Save();
	}
}
