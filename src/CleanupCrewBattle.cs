/*
 * Asks a yes/no question. Only a Yes plays a further step and starts a battle that names the win
 * and lose conversations; No gets one reply and ends.
 */
using System.Collections;

public class CleanupCrewBattle : Conversation {
	
	public CleanupCrewBattle() : base() { }
	
	public override IEnumerator Proceed() {

		Set("CleanupCrew_battle0", PlayerAction.YesNo, "CleanupCrew", 0);
		yield return null;

		// Yes is read only after the coroutine resumes from the YesNo step.
		if (Yes) {

			Set("CleanupCrew_battleyes0", PlayerAction.Freeze, "CleanupCrew", 0);
			yield return null;

			Battle("CleanupCrewBattle",

				EBooster.HealthyWeapon, 5,

				"CleanupCrewWin", "CleanupCrewLose", 2);
		}
		else {
			
			Set("CleanupCrew_battleno0", PlayerAction.Ok, "CleanupCrew", 0);
			yield return null;
		}
	}
}
