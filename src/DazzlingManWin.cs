/*
 * Plays eight win steps between several speakers, ending on a Freeze step. It then records the win
 * and calls Legendary(3).
 */
using System.Collections;

public class DazzlingManWin : Conversation {
	
	public DazzlingManWin() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("DazzlingMan_win0", PlayerAction.Ok, "DazzlingMan", 1);
		yield return null;

		Set("DazzlingMan_win1", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_win2", PlayerAction.Ok, "Hothead", 0);
		yield return null;

		Set("DazzlingMan_win3", PlayerAction.Ok, "DazzlingMan", 1);
		yield return null;

		Set("DazzlingMan_win4", PlayerAction.Ok, "Hothead", 1);
		yield return null;

		Set("DazzlingMan_win5", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_win6", PlayerAction.Ok, "Self", 0);
		yield return null;

		Set("DazzlingMan_win7", PlayerAction.Freeze, "DazzlingMan", 0);
		yield return null;


		// LegendaryHunkBump goes from 6, as set by BouncerWin, to 9. The result becomes 2, which
		// switches DazzlingManIdle to its c lines. Save is not called in this method.
		Quest["LegendaryHunkBump"] = 9;
		Quest["ResultDazzlingMan"] = 2;
		Legendary(3);
	}
}
