/*
 * After a loss, plays one step, sets ResultCleanupCrew to 1, adds one to an uncapped loss counter,
 * and saves.
 */
using System.Collections;

public class CleanupCrewLose : Conversation {
	
	public CleanupCrewLose() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("CleanupCrew_lose0", PlayerAction.Ok, "CleanupCrew", 0);
		yield return null;

		Quest["ResultCleanupCrew"] = 1;
		Quest["LossesCleanupCrewBooster"]++;
		Save();
	}
}
