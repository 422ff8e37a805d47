/*
 * After a win, plays one step, sets ResultCleanupCrew to 2 and saves, so later reads of that
 * result see the win.
 */
using System.Collections;

public class CleanupCrewWin : Conversation {
	
	public CleanupCrewWin() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("CleanupCrew_win0", PlayerAction.Ok, "CleanupCrew", 1);
		yield return null;

		Quest["ResultCleanupCrew"] = 2;
		Save();
	}
}
