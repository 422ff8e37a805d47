/// <summary>
/// Shows one LittleDude idle line per call, set a when untouched, set b when lost, cycling a shared
/// index; other results show nothing.
/// </summary>
public class LittleDudeIdle : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		if (Quest["ResultLittleDude"] == (int)EResult.Untouched)
		{
			Set ("LittleDude_idlea" + Quest["LittleDudeIdle"], PlayerAction.Ok, "LittleDude", 0, 100);
			yield return null;
			Quest["LittleDudeIdle"]++;
			// Index 3 becomes 4 here and wraps to 0.
			if (Quest["LittleDudeIdle"] == 4) Quest["LittleDudeIdle"] = 0;
		}
		else if (Quest["ResultLittleDude"] == (int)EResult.Lost)
		{
			Set ("LittleDude_idleb" + Quest["LittleDudeIdle"], PlayerAction.Ok, "LittleDude", 0, 100);
			yield return null;
			Quest["LittleDudeIdle"]++;
			if (Quest["LittleDudeIdle"] == 4) Quest["LittleDudeIdle"] = 0;
		}
	}
}
