/*
 * Plays seven closing steps. It then marks LegendaryHauntedHouse and VisitedHauntedHouse as 100
 * and may reset VisitedHome. Last, it rebinds slot 2 to the EvilPuppetIdle talk and saves.
 */
using System.Collections;

public class EvilPuppetWin2 : Conversation {
	
	public EvilPuppetWin2() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("EvilPuppet_win10", PlayerAction.Ok, "EvilPuppet", 1);
		yield return null;

		Set("EvilPuppet_win11", PlayerAction.Ok, "FreezingGhost", 0);
		yield return null;

		Set("EvilPuppet_win12", PlayerAction.Ok, "EvilPuppet", 0);
		yield return null;

		Set("EvilPuppet_win13", PlayerAction.Ok, "MysteriousGhost", 0);
		yield return null;

		Set("EvilPuppet_win14", PlayerAction.Ok, "MysteriousGhost", 1);
		yield return null;

		Set("EvilPuppet_win15", PlayerAction.Ok, "Self", 0);
		yield return null;

		Set("EvilPuppet_win16", PlayerAction.Ok, "FreezingGhost", 0);
		yield return null;


		Quest["LegendaryHauntedHouse"] = 100;
		Quest["VisitedHauntedHouse"] = 100;

		// This test now turns on LegendaryHunkBump, which DazzlingManWin2 sets to 100. Whichever
		// of the two finishes second resets VisitedHome.
		if (Quest["LegendaryHunkBump"] == 100 && Quest["LegendaryHauntedHouse"] == 100) Quest["VisitedHome"] = 0;

		Room.Current.Character(2, new Room.Icon(ECharacter.EvilPuppet, EAction.Talk, () => Room.Current.Converse("EvilPuppetIdle")));
		Save();
	}
}
