/*
 * Chooses the opening line by whether ResultDazzlingMan is 0 or any other value, then calls Battle
 * with the Martian booster, 90, and the win and lose conversation names.
 */
using System.Collections;

public class DazzlingManBattle : Conversation {
	
	public DazzlingManBattle() : base() { }
	
	public override IEnumerator Proceed() {

		if (Quest["ResultDazzlingMan"] == 0) {

			Set("DazzlingMan_battlefirst0", PlayerAction.Freeze, "DazzlingMan", 0);
			yield return null;
		}
		else {

			Set("DazzlingMan_battlesecond0", PlayerAction.Freeze, "DazzlingMan", 0);
			yield return null;
		}

		// Battle is called only once the coroutine resumes after the opening step.
		Battle("DazzlingManBattle",

			EBooster.Martian, 90,

			"DazzlingManWin", "DazzlingManLose", 3);
	}
}
