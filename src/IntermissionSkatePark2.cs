/*
 * Plays a seventeen-line skate park scene in a fixed order among LittleDude, HipSkater,
 * RudeSkater, TallSkater and the player. It then advances IntermissionSkatePark to 2 and sets
 * Help_TallSkater to 100. Some Set calls pass a trailing 1 and others omit it, and this varies
 * even for one speaker, such as RudeSkater on a16 and a17.
 */
using System.Collections;

public class IntermissionSkatePark2 : Conversation {
	public override IEnumerator Proceed() {
		Set("IntermissionSkatePark_a10",PlayerAction.Ok,"LittleDude",1);
		yield return null;
		
Set("IntermissionSkatePark_a11",PlayerAction.Ok,"HipSkater");
		yield return null;
		
Set("IntermissionSkatePark_a12",PlayerAction.Ok,"RudeSkater");
		yield return null;
		
Set("IntermissionSkatePark_a13",PlayerAction.Ok,"HipSkater");
		yield return null;
		
Set("IntermissionSkatePark_a14",PlayerAction.Ok,"RudeSkater");
		yield return null;
		
Set("IntermissionSkatePark_a15",PlayerAction.Ok,"Self");
		yield return null;
		
Set("IntermissionSkatePark_a16",PlayerAction.Ok,"RudeSkater");
		yield return null;
		
Set("IntermissionSkatePark_a17",PlayerAction.Ok,"RudeSkater", 1);
		yield return null;
		
Set("IntermissionSkatePark_a18",PlayerAction.Ok,"TallSkater");
		yield return null;
		
Set("IntermissionSkatePark_a19",PlayerAction.Ok,"RudeSkater");
		yield return null;
		
Set("IntermissionSkatePark_a20",PlayerAction.Ok,"TallSkater", 1);
		yield return null;
		
Set("IntermissionSkatePark_a21",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
Set("IntermissionSkatePark_a22",PlayerAction.Ok,"Self");
		yield return null;
		
Set("IntermissionSkatePark_a23",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
Set("IntermissionSkatePark_a24",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
Set("IntermissionSkatePark_a25",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
Set("IntermissionSkatePark_a26",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
		// The stage becomes 2 only after the coroutine is resumed past the last line. If the
		// coroutine is dropped midway, IntermissionSkatePark keeps the 1 written by
		// IntermissionSkatePark1.
		Quest["IntermissionSkatePark"] = 2;
		Quest["Help_TallSkater"] = 100;
	}
}
