/// <summary>
/// Shows one line, records Lost in ResultLittleDude, adds one to LossesLittleDude and then saves.
/// </summary>
public class LittleDudeLose : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("LittleDude_lose0", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Quest["ResultLittleDude"] = (int)EResult.Lost;
		Quest["LossesLittleDude"]++;
		Save ();
	}
}
