/*
 * Plays three win steps one at a time, pausing at each yield, then stores the win result and
 * progress values, rebinds the room's talk icon and arrows, and saves.
 */
using System.Collections;

public class BouncerWin : Conversation {
	
	public BouncerWin() : base() { }
	
	public override IEnumerator Proceed() {

		Set("Bouncer_win0", PlayerAction.Ok, "Bouncer", 1);
		yield return null;

		Set("Bouncer_win1", PlayerAction.Ok, "Self", 0);
		yield return null;

		Set("Bouncer_win2", PlayerAction.Ok, "Bouncer", 0);
		yield return null;

		// LegendaryHunkBump is set to 6 here; DazzlingManWin later sets 9 and DazzlingManWin2 sets
		// 100.
		Quest["ResultBouncer"] = 2;
		Quest["LegendaryHunkBump"] = 6;
		Quest["UnlockHunkBump2"] = 100;

		Room.Current.Character(1, new Room.Icon(ECharacter.Bouncer, EAction.Talk, () => Room.Current.Converse("BouncerIdle")));
		Room.Current.Arrows((Room.Current as HunkBump).Proceed);

		Save();
	}
}
