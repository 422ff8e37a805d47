/*
 * Plays four lines between SuitedTurnip and Intern. It then sets LegendaryHunkBump to 2, and sets
 * both speakers' help flags and AllowExtra2 to 100.
 */
using System.Collections;

public class LegendaryHunkBump1 : Conversation {
	public override IEnumerator Proceed() {
		Set("LegendaryHunkBump_a0",PlayerAction.Ok,"SuitedTurnip");
		yield return null;
		
Set("LegendaryHunkBump_a1",PlayerAction.Ok,"Intern");
		yield return null;
		
Set("LegendaryHunkBump_a2",PlayerAction.Ok,"SuitedTurnip");
		yield return null;
		
Set("LegendaryHunkBump_a3",PlayerAction.Ok,"SuitedTurnip");
		yield return null;
		
		Quest["LegendaryHunkBump"] = 2;
		Quest["Help_Intern"] = 100;
		Quest["Help_SuitedTurnip"] = 100;
		Quest["AllowExtra2"] = 100;
	}
}
