/// <summary>
/// Plays a scripted exchange one line per coroutine step, yielding after each Set so the caller
/// resumes it for the next line; an extra line plays only after a lost Fishbun result, and quest
/// values are written last.
/// </summary>
public class LegendarySchool2 : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("LegendarySchool_a10", PlayerAction.Ok, "HipSkater", 0, 100);
		yield return null;
		Set ("LegendarySchool_a11", PlayerAction.Ok, "SmallBoss", 0, 100);
		yield return null;
		Set ("LegendarySchool_a12", PlayerAction.Ok, "SmallBoss", 0, 100);
		yield return null;
		Set ("LegendarySchool_a13", PlayerAction.Ok, "HipSkater", 0, 100);
		yield return null;
		Set ("LegendarySchool_a14", PlayerAction.Ok, "SmallBoss", 1, 100);
		yield return null;
		Set ("LegendarySchool_a15", PlayerAction.Ok, "Self", 0, 100);
		yield return null;
		Set ("LegendarySchool_a16", PlayerAction.Ok, "HipSkater", 0, 100);
		yield return null;
		Set ("LegendarySchool_a17", PlayerAction.Ok, "HipSkater", 0, 100);
		yield return null;
		Set ("LegendarySchool_a18", PlayerAction.Ok, "SmallBoss", 0, 100);
		yield return null;
		// Other results skip straight to the quest updates.
		if (Quest["ResultFishbun"] == (int)EResult.Lost)
		{
			Set ("LegendarySchool_a19", PlayerAction.Ok, "SmallBoss", 0, 100);
			yield return null;
		}
		// Reached only if the caller keeps advancing the enumerator past every yield.
		Quest["Help_HipSkater"] = 100;
		Quest["Help_SmallBoss"] = 100;
		Quest["LegendarySchool"] = 4;
		Quest["Help_HipSkater"] = 100;
		Quest["Help_SmallBoss"] = 100;
		Quest["TutorialDeckWobble"] = 100;
	}
}
