/*
 * Shows two player lines, then moves LegendaryHunkBump to 5 and sets Help_Bouncer to 100.
 */
using System.Collections;

public class LegendaryHunkBump2 : Conversation {
	public override IEnumerator Proceed() {
		Set("LegendaryHunkBump_a10", PlayerAction.Ok, "Self");
		yield return null;
		
Set("LegendaryHunkBump_a11", PlayerAction.Ok, "Self");
		yield return null;
		
		Quest["LegendaryHunkBump"] = 5;
		Quest["Help_Bouncer"] = 100;
	}
}
