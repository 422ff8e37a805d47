/*
 * Plays six win steps, ending on a Freeze step. It then records the win and calls Legendary(2).
 */
using System.Collections;

public class EvilPuppetWin : Conversation {
	
	public EvilPuppetWin() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("EvilPuppet_win0", PlayerAction.Ok, "EvilPuppet", 1);
		yield return null;

		Set("EvilPuppet_win1", PlayerAction.Ok, "EvilPuppet", 1);
		yield return null;

		Set("EvilPuppet_win2", PlayerAction.Ok, "FreezingGhost", 0);
		yield return null;

		Set("EvilPuppet_win3", PlayerAction.Ok, "EvilPuppet", 1);
		yield return null;

		Set("EvilPuppet_win4", PlayerAction.Ok, "FreezingGhost", 0);
		yield return null;

		Set("EvilPuppet_win5", PlayerAction.Freeze, "EvilPuppet", 1);
		yield return null;


		// LegendaryHauntedHouse is set to 6 here, and EvilPuppetWin2 later raises it to 100. Save
		// is not called in this method.
		Quest["LegendaryHauntedHouse"] = 6;
		Quest["ResultEvilPuppet"] = 2;
		Legendary(2);
	}
}
