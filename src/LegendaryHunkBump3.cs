/*
 * Plays five lines among the player, Hothead and CleanupCrew. It then moves LegendaryHunkBump to
 * 7, after the 2 and 5 set by the earlier HunkBump conversations, and sets both helpers' flags.
 */
using System.Collections;

public class LegendaryHunkBump3 : Conversation {
	public override IEnumerator Proceed() {
		Set("LegendaryHunkBump_a20", PlayerAction.Ok, "Self");
		yield return null;
		
Set("LegendaryHunkBump_a21",PlayerAction.Ok,"Hothead");
		yield return null;
		
Set("LegendaryHunkBump_a22", PlayerAction.Ok, "Self");
		yield return null;
		
Set("LegendaryHunkBump_a23",PlayerAction.Ok,"Hothead");
		yield return null;
		
Set("LegendaryHunkBump_a24",PlayerAction.Ok,"CleanupCrew");
		yield return null;
		
		Quest["LegendaryHunkBump"] = 7;
		Quest["Help_CleanupCrew"] = 100;
		Quest["Help_Hothead"] = 100;
	}
}
