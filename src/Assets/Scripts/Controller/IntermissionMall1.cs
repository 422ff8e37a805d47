/// <summary>
/// Plays a fixed run of LittleDude lines and then one "Self" line, pausing with yield return null
/// after each Set so the driver of this enumerator decides when the next line appears. The YesNo
/// prompt at a5 leads to the a5yes line when Yes is set or to the a5no line when No is set, and the
/// run then rejoins at a6. Only after the last line does it write the quest flags: IntermissionMall
/// becomes 1, the two BigChest flags become 100 and VisitedMall is reset to 0.
/// </summary>
public class IntermissionMall1 : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("IntermissionMall_a0", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Set ("IntermissionMall_a1", PlayerAction.Ok, "LittleDude", 1, 100);
		yield return null;
		Set ("IntermissionMall_a2", PlayerAction.Ok, "LittleDude", 1, 100);
		yield return null;
		Set ("IntermissionMall_a3", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Set ("IntermissionMall_a4", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Set ("IntermissionMall_a5", PlayerAction.YesNo, "LittleDude", 0, 100);
		yield return null;
		if (Yes)
		{
			Set ("IntermissionMall_a5yes", PlayerAction.Ok, "LittleDude", 0, 100);
			yield return null;
		}
		if (No)
		{
			Set ("IntermissionMall_a5no", PlayerAction.Ok, "LittleDude", 1, 100);
			yield return null;
		}
		Set ("IntermissionMall_a6", PlayerAction.Ok, "LittleDude", 0, 100);
		yield return null;
		Set ("IntermissionMall_a7", PlayerAction.Ok, "Self", 0, 100);
		yield return null;
		Quest["IntermissionMall"] = 1;
		Quest["UnlockTheBigChest"] = 100;
		Quest["Help_TheBigChest"] = 100;
		Quest["VisitedMall"] = 0;
	}
}
