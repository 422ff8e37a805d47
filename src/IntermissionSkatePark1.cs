/*
 * Shows three lines, yielding after each Set, then marks IntermissionSkatePark as 1 and sets four
 * unlock, help and visit flags to 100.
 */
using System.Collections;

public class IntermissionSkatePark1 : Conversation {
	public override IEnumerator Proceed() {
		Set("IntermissionSkatePark_a0", PlayerAction.Ok, "RudeSkater");
		yield return null;
		
Set("IntermissionSkatePark_a1", PlayerAction.Ok, "Self");
		yield return null;
		
Set("IntermissionSkatePark_a2", PlayerAction.Ok, "Self");
		yield return null;
		
		Quest["IntermissionSkatePark"] = 1;
		Quest["UnlockSkatePark"] = 100;
		Quest["Help_SkatePark"] = 100;
		Quest["Help_RudeSkater"] = 100;
		Quest["VisitedHome"] = 100;
	}
}
