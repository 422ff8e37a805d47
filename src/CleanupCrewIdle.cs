/*
 * Cycles through sixteen numbered idle exchanges, using Quest["CleanupCrewIdle"] as the index for
 * both speakers' text keys.
 */
using System.Collections;

public class CleanupCrewIdle : Conversation {
	
	public CleanupCrewIdle() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("CleanupCrew_idle" + Quest["CleanupCrewIdle"], PlayerAction.Ok, "CleanupCrew", 0);
		yield return null;

		Set("CleanupCrew_idlex" + Quest["CleanupCrewIdle"], PlayerAction.Ok, "Hothead", 0);
		yield return null;

		Quest["CleanupCrewIdle"]++;
		// Index 15 steps to 16 and is reset to 0, so the keys run from idle0 to idle15.
		if (Quest["CleanupCrewIdle"] == 16) Quest["CleanupCrewIdle"] = 0;
	}
}
