/// <summary>
/// Shows one line, records Lost in ResultLoafer, adds one to LossesLoaferBooster and then saves.
/// </summary>
public class LoaferLose : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("Loafer_lose0", PlayerAction.Ok, "Loafer", 0, 100);
		yield return null;
		Quest["ResultLoafer"] = (int)EResult.Lost;
		Quest["LossesLoaferBooster"]++;
		Save ();
	}
}
