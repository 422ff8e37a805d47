/*
 * Chooses idle lines by ResultDazzlingMan, which DazzlingManLose sets to 1 and DazzlingManWin sets
 * to 2. All three branches share the counter Quest["DazzlingManIdle"] as their key index. Branches
 * 0 and 1 wrap the counter at 4, and branch 2 wraps it at 16. For any other result value, nothing
 * is played and the counter stays as it is.
 */
using System.Collections;

public class DazzlingManIdle : Conversation {
	
	public DazzlingManIdle() : base() { }
	
	public override IEnumerator Proceed() {

		if (Quest["ResultDazzlingMan"] == 0) {

			// Uses the a keys, idlea0 to idlea3, which the wrap at 4 below keeps in range.
			Set("DazzlingMan_idlea" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0);
			yield return null;

			Quest["DazzlingManIdle"]++;
			if (Quest["DazzlingManIdle"] == 4) Quest["DazzlingManIdle"] = 0;
	
		} else if (Quest["ResultDazzlingMan"] == 1) {

			// Uses the b keys. The counter is shared, so it carries its current value over from
			// the a lines.
			Set("DazzlingMan_idleb" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0);
			yield return null;

			Quest["DazzlingManIdle"]++;
			if (Quest["DazzlingManIdle"] == 4) Quest["DazzlingManIdle"] = 0;
	
		} else if (Quest["ResultDazzlingMan"] == 2) {
	
			// Index 7 is tested first. It plays two steps, the second with the fixed key idlec7x.
			if (Quest["DazzlingManIdle"] == 7) { // special

				Set("DazzlingMan_idlec7", PlayerAction.Ok, "DazzlingMan", 1);
				yield return null;

				Set("DazzlingMan_idlec7x", PlayerAction.Ok, "DazzlingMan", 0);
				yield return null;
			}
			else if (Quest["DazzlingManIdle"] == 3) { // special

				// Indexes 3, 6, 8, 10, 11 and 12 pass the longer Set form with 100,
				// TextAction.Clear and a number that differs for each index. For example, index 8
				// passes 34. Every other index uses the four-argument form.
				Set("DazzlingMan_idlec" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0, 100, Conversation.TextAction.Clear, 13);
				yield return null;
			}
			else if (Quest["DazzlingManIdle"] == 6) { // special

				Set("DazzlingMan_idlec" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0, 100, Conversation.TextAction.Clear, 18);
				yield return null;
			}
			else if (Quest["DazzlingManIdle"] == 8) { // special

				Set("DazzlingMan_idlec" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0, 100, Conversation.TextAction.Clear, 34);
				yield return null;
			}
			else if (Quest["DazzlingManIdle"] == 10) { // special

				Set("DazzlingMan_idlec" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0, 100, Conversation.TextAction.Clear, 35);
				yield return null;
			}
			else if (Quest["DazzlingManIdle"] == 11) { // special

				Set("DazzlingMan_idlec" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0, 100, Conversation.TextAction.Clear, 26);
				yield return null;
			}
			else if (Quest["DazzlingManIdle"] == 12) { // special

				Set("DazzlingMan_idlec" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0, 100, Conversation.TextAction.Clear, 12);
				yield return null;

			} else { // else 

				Set("DazzlingMan_idlec" + Quest["DazzlingManIdle"], PlayerAction.Ok, "DazzlingMan", 0);
				yield return null;
			
			}

			// The counter moves on only after the chosen lines have played. Index 15 goes to 16
			// and resets to 0, so the c keys cover 0 to 15.
			Quest["DazzlingManIdle"]++;
			if (Quest["DazzlingManIdle"] == 16) Quest["DazzlingManIdle"] = 0;
		}
	}
}
