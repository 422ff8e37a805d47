/// <summary>
/// Shows a Loafer line and then a Self line, records Won in ResultLoafer and saves.
/// </summary>
public class LoaferWin : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("Loafer_win0", PlayerAction.Ok, "Loafer", 1, 100);
		yield return null;
		Set ("Loafer_win1", PlayerAction.Ok, "Self", 0, 100);
		yield return null;
		Quest["ResultLoafer"] = (int)EResult.Won;
		Save ();
	}
}
