using System.Collections;
using UnityEngine;

public class InternIdle : Conversation {
	public override IEnumerator Proceed() {
		if (Quest["InternIdle"] == 3) {
			Set("Intern_idle" + Quest["InternIdle"], PlayerAction.Ok, "Intern", 0, 100, TextAction.Clear, 29);
			yield return null;
		}
		else {
			Set("Intern_idle" + Quest["InternIdle"], PlayerAction.Ok, "Intern");
			yield return null;
		}
		
		if (Quest["InternIdle"] == 1) {
			Set("Intern_idle1x", PlayerAction.Ok, "SuitedTurnip");
			yield return null;
		}
		
		if (Quest["InternIdle"] == 9) {
			Set("Intern_idle9x", PlayerAction.Ok, "SuitedTurnip");
			yield return null;
		}
		
		if (Quest["InternIdle"] == 15) {
			Set("Intern_idle15x", PlayerAction.Ok, "SuitedTurnip");
			yield return null;
		}
		
		// For example, 15 shows Intern_idle15 and Intern_idle15x, then becomes 16 and is reset to
		// 0.
		Quest["InternIdle"]++;
		if (Quest["InternIdle"] == 16) {
			Quest["InternIdle"] = 0;
		}
	}
}
