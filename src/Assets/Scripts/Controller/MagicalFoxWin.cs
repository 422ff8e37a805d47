/// <summary>
/// Plays three lines, records Won and moves LegendaryTheCave to 3. Room slot 1 then gets a
/// MagicalFox icon with Talk only, and slot 2 gets a Delinquent icon with both Talk and Battle.
/// Save runs last, after the room and quest changes.
/// </summary>
public class MagicalFoxWin : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("MagicalFox_win0", PlayerAction.Ok, "MagicalFox", 1, 100);
		yield return null;
		Set ("MagicalFox_win1", PlayerAction.Ok, "MagicalFox", 1, 100);
		yield return null;
		Set ("MagicalFox_win2", PlayerAction.Ok, "Delinquent", 1, 100);
		yield return null;
		Quest["ResultMagicalFox"] = (int)EResult.Won;
		Quest["LegendaryTheCave"] = 3;
		Room.Current.Character (1, new Room.Icon (ECharacter.MagicalFox, EAction.Talk, () => Room.Current.Converse ("MagicalFoxIdle")));
		Room.Current.Character (2, new Room.Icon (ECharacter.Delinquent, EAction.Talk, () => Room.Current.Converse ("DelinquentIdle"), EAction.Battle, () => Room.Current.Converse ("DelinquentBattle")));
		Save ();
	}
}
