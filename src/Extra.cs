/*
 * Plays one of three scripted scenes chosen by Quest["Extra"], then adds one to that counter.
 * Values 0, 1 and 2 each play their own scene. The counter never wraps, so from 3 upward nothing
 * plays and the counter still grows.
 */
using System.Collections;

public class Extra : Conversation {
	
	public Extra() : base() { }
	
	public override IEnumerator Proceed() {
				
		if (Quest["Extra"] == 0) {

			Set("Extra_a0", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a1", PlayerAction.YesNo, "ExcitableStudent", 0);
			yield return null;

			// Yes and No are read after the YesNo step resumes. If neither is true, both replies
			// are skipped and the scene goes straight on to Extra_a3.
			if (Yes) {

				Set("Extra_a2yes", PlayerAction.Ok, "ExcitableStudent", 0);
				yield return null;
			}
			else if (No) {

				Set("Extra_a2no", PlayerAction.Ok, "ExcitableStudent", 0);
				yield return null;
			}

			// This step passes 3 as the last argument, where most steps in these scenes pass 0 or
			// 1.
			Set("Extra_a3", PlayerAction.Ok, "ExcitableStudent", 3);
			yield return null;

			Set("Extra_a4", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a5", PlayerAction.Ok, "Fishbun", 0);
			yield return null;

		} else if (Quest["Extra"] == 1) {

			Set("Extra_a10", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a11", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a12", PlayerAction.Ok, "Loafer", 0);
			yield return null;

			Set("Extra_a13", PlayerAction.Ok, "Fishbun", 0);
			yield return null;

			Set("Extra_a14", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a15", PlayerAction.Ok, "ExcitableStudent", 1);
			yield return null;

			Set("Extra_a16", PlayerAction.Ok, "Loafer", 0);
			yield return null;

			Set("Extra_a17", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a18", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a19", PlayerAction.Ok, "Fishbun", 0);
			yield return null;

			Set("Extra_a20", PlayerAction.Ok, "ExcitableStudent", 1);
			yield return null;

			Set("Extra_a21", PlayerAction.Ok, "Loafer", 0);
			yield return null;

		} else if (Quest["Extra"] == 2) {

			Set("Extra_a30", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a31", PlayerAction.Ok, "ExcitableStudent", 1);
			yield return null;

			Set("Extra_a32", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a33", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a34", PlayerAction.Ok, "Fishbun", 0);
			yield return null;

			Set("Extra_a35", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a36", PlayerAction.Ok, "ExcitableStudent", 1);
			yield return null;

			Set("Extra_a37", PlayerAction.Ok, "ExcitableStudent", 0);
			yield return null;

			Set("Extra_a38", PlayerAction.Ok, "Fishbun", 0);
			yield return null;
		}
		
		// The increment runs on every call. For example, a fourth call finds 3, plays nothing and
		// leaves 4.
		Quest["Extra"]++;
	}
}
