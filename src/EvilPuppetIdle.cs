/*
 * Chooses idle lines by ResultEvilPuppet, using the shared counter Quest["EvilPuppetIdle"] as the
 * key index. Results 0 and 1 wrap the counter at 4, and result 2 wraps it at 16. Any other result
 * plays nothing.
 */
using System.Collections;

public class EvilPuppetIdle : Conversation {
	
	public EvilPuppetIdle() : base() { }
	
	public override IEnumerator Proceed() {

		if (Quest["ResultEvilPuppet"] == 0) {

			Set("EvilPuppet_idlea" + Quest["EvilPuppetIdle"], PlayerAction.Ok, "EvilPuppet", 0);
			yield return null;

			Quest["EvilPuppetIdle"]++;
			if (Quest["EvilPuppetIdle"] == 4) Quest["EvilPuppetIdle"] = 0;

		} else if (Quest["ResultEvilPuppet"] == 1) {

			Set("EvilPuppet_idleb" + Quest["EvilPuppetIdle"], PlayerAction.Ok, "EvilPuppet", 0);
			yield return null;

			Quest["EvilPuppetIdle"]++;
			if (Quest["EvilPuppetIdle"] == 4) Quest["EvilPuppetIdle"] = 0;

		} else if (Quest["ResultEvilPuppet"] == 2) {

			// Index 15 passes 1 as the last argument and adds a HoveringSheet follow-up inside
			// this branch.
			if (Quest["EvilPuppetIdle"] == 15) { // special

				Set("EvilPuppet_idlec" + Quest["EvilPuppetIdle"], PlayerAction.Ok, "EvilPuppet", 1);
				yield return null;

				Set("EvilPuppet_idlec15x", PlayerAction.Ok, "HoveringSheet", 0);
				yield return null;
			}
			else { // else

				Set("EvilPuppet_idlec" + Quest["EvilPuppetIdle"], PlayerAction.Ok, "EvilPuppet", 0);
				yield return null;
			}

			// These tests run after the main line, so index 7 plays its c line and then idlec7x.
			// Index 11 plays its c line and then idlec11x.
			if (Quest["EvilPuppetIdle"] == 7) { // special

				Set("EvilPuppet_idlec7x", PlayerAction.Ok, "HoveringSheet", 0);
				yield return null;
			}

			if (Quest["EvilPuppetIdle"] == 11) { // special

				Set("EvilPuppet_idlec11x", PlayerAction.Ok, "HoveringSheet", 0);
				yield return null;
			}
			
			// Index 15 steps to 16 and resets to 0.
			Quest["EvilPuppetIdle"]++;
			if (Quest["EvilPuppetIdle"] == 16) Quest["EvilPuppetIdle"] = 0;
		}
	}
}
