/*
 * Plays twelve closing steps. It then marks LegendaryHunkBump and VisitedHunkBump as 100 and may
 * reset VisitedHome. Last, it rebinds character slot 2 to the DazzlingManIdle talk and saves.
 */
using System.Collections;

public class DazzlingManWin2 : Conversation {
	
	public DazzlingManWin2() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("DazzlingMan_win10", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_win11", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_win12", PlayerAction.Ok, "Hothead", 0);
		yield return null;

		Set("DazzlingMan_win13", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_win14", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_win15", PlayerAction.Ok, "Hothead", 0);
		yield return null;

		Set("DazzlingMan_win16", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_win17", PlayerAction.Ok, "Self", 0);
		yield return null;

		Set("DazzlingMan_win18", PlayerAction.Ok, "DazzlingMan", 1);
		yield return null;

		Set("DazzlingMan_win19", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_win20", PlayerAction.Ok, "MysteriousHunk", 1);
		yield return null;

		Set("DazzlingMan_win21", PlayerAction.Ok, "Self", 0);
		yield return null;


		Quest["LegendaryHunkBump"] = 100;
		Quest["VisitedHunkBump"] = 100;

		// LegendaryHunkBump was just set to 100, so this test turns on LegendaryHauntedHouse,
		// which EvilPuppetWin2 sets to 100. Whichever of the two conversations finishes second
		// resets VisitedHome to 0.
		if (Quest["LegendaryHunkBump"] == 100 && Quest["LegendaryHauntedHouse"] == 100) Quest["VisitedHome"] = 0;

		// The lambda reads Room.Current when the icon is used, not when it is created.
		Room.Current.Character(2, new Room.Icon(ECharacter.DazzlingMan, EAction.Talk, () => Room.Current.Converse("DazzlingManIdle")));
		Save();
	}
}
