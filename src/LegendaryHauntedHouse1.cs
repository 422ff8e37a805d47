/*
 * Shows two player lines, then sets LegendaryHauntedHouse to 2 and AllowExtra2 to 100.
 */
using System.Collections;

public class LegendaryHauntedHouse1 : Conversation {
	public override IEnumerator Proceed() {
		Set("LegendaryHauntedHouse_a0", PlayerAction.Ok, "Self");
		yield return null;
		
Set("LegendaryHauntedHouse_a1", PlayerAction.Ok, "Self");
		yield return null;
		
		Quest["LegendaryHauntedHouse"] = 2;
		Quest["AllowExtra2"] = 100;
	}
}
