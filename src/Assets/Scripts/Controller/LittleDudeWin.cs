/// <summary>
/// Plays eight lines spoken by LittleDude, then Self, then GreenCrystal, and only afterwards
/// changes the game state. It empties room slot 3 and records Won, so LittleDudeIdle shows nothing
/// from then on and LittleDudeBattle skips its intro line. It also sets both unlocks, the two
/// Legendary flags to 1, and the two Help flags, IntermissionMall and VisitedMall to 100. Save
/// comes after every quest write, so all of these changes are stored together.
/// </summary>
public class LittleDudeWin : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("LittleDude_win0", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Set ("LittleDude_win1", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Set ("LittleDude_win2", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Set ("LittleDude_win3", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Set ("LittleDude_win4", PlayerAction.Ok, "Self", 0, 100);
		yield return null;
		Set ("LittleDude_win5", PlayerAction.Ok, "GreenCrystal", 0, 100);
		yield return null;
		Set ("LittleDude_win6", PlayerAction.Ok, "GreenCrystal", 0, 100);
		yield return null;
		Set ("LittleDude_win7", PlayerAction.Ok, "GreenCrystal", 0, 100);
		yield return null;
		Room.Current.Character (3, null);
		Quest["ResultLittleDude"] = (int)EResult.Won;
		Quest["UnlockHauntedHouse"] = 100;
		Quest["UnlockTurnipCorp"] = 100;
		Quest["LegendaryHauntedHouse"] = 1;
		Quest["LegendaryHunkBump"] = 1;
		Quest["Help_HauntedHouse"] = 100;
		Quest["Help_TurnipCorp"] = 100;
		Quest["IntermissionMall"] = 100;
		Quest["VisitedMall"] = 100;
		Save ();
	}
}
