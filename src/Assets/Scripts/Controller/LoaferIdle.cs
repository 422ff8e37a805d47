/// <summary>
/// Chooses among two one-time intros and a sixteen-step talk cycle. The school intro plays while
/// LoaferSchoolIntro is Untouched and at least one of LegendarySchool or LegendaryTheCave is not
/// 100. The mall intro plays once both are 100 and LoaferMallIntro is Untouched. Each intro sets
/// its own flag to 100 and does not advance the counter. Otherwise LoaferIdle selects the line.
/// While UnlockMall is Untouched, steps 4, 7 and 15 play "b" variants, each followed by an
/// ExcitableStudent reply. Steps 4, 7, 9, 11 and 14 otherwise pass TextAction.Clear with their own
/// number, and steps 9, 11 and 14 do so even while UnlockMall is Untouched. The counter then rises
/// by one and wraps at 16, so step 15 is followed by step 0.
/// </summary>
public class LoaferIdle : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		if (Quest["LoaferSchoolIntro"] == (int)EResult.Untouched && (Quest["LegendarySchool"] != 100 || Quest["LegendaryTheCave"] != 100))
		{
			Set ("Loafer_schoolintro0", PlayerAction.Ok, "Loafer", 0, 100);
			yield return null;
			Set ("Loafer_schoolintro1", PlayerAction.Ok, "Loafer", 0, 100);
			yield return null;
			Quest["LoaferSchoolIntro"] = 100;
		}
		else if (Quest["LoaferMallIntro"] == (int)EResult.Untouched && Quest["LegendarySchool"] == 100 && Quest["LegendaryTheCave"] == 100)
		{
			Set ("Loafer_mallintro0", PlayerAction.Ok, "Loafer", 0, 100);
			yield return null;
			Set ("Loafer_mallintro1", PlayerAction.Ok, "Loafer", 0, 100);
			yield return null;
			Quest["LoaferMallIntro"] = 100;
		}
		else
		{
			if (Quest["UnlockMall"] == (int)EResult.Untouched && Quest["LoaferIdle"] == 4)
			{
				Set ("Loafer_idleb4", PlayerAction.Ok, "Loafer", 0, 100);
				yield return null;
				Set ("Loafer_idleb4x", PlayerAction.Ok, "ExcitableStudent", 0, 100);
				yield return null;
			}
			else if (Quest["UnlockMall"] == (int)EResult.Untouched && Quest["LoaferIdle"] == 7)
			{
				Set ("Loafer_idleb7", PlayerAction.Ok, "Loafer", 1, 100);
				yield return null;
				Set ("Loafer_idleb7x", PlayerAction.Ok, "ExcitableStudent", 0, 100);
				yield return null;
			}
			else if (Quest["UnlockMall"] == (int)EResult.Untouched && Quest["LoaferIdle"] == 15)
			{
				Set ("Loafer_idleb15", PlayerAction.Ok, "Loafer", 0, 100);
				yield return null;
				Set ("Loafer_idleb15x", PlayerAction.Ok, "ExcitableStudent", 0, 100);
				yield return null;
			}
			else if (Quest["LoaferIdle"] == 4)
			{
				Set ("Loafer_idle" + Quest["LoaferIdle"], PlayerAction.Ok, "Loafer", 0, 100, TextAction.Clear, 1);
				yield return null;
			}
			else if (Quest["LoaferIdle"] == 7)
			{
				Set ("Loafer_idle" + Quest["LoaferIdle"], PlayerAction.Ok, "Loafer", 0, 100, TextAction.Clear, 4);
				yield return null;
			}
			else if (Quest["LoaferIdle"] == 9)
			{
				Set ("Loafer_idle" + Quest["LoaferIdle"], PlayerAction.Ok, "Loafer", 0, 100, TextAction.Clear, 4);
				yield return null;
			}
			else if (Quest["LoaferIdle"] == 11)
			{
				Set ("Loafer_idle" + Quest["LoaferIdle"], PlayerAction.Ok, "Loafer", 0, 100, TextAction.Clear, 9);
				yield return null;
			}
			else if (Quest["LoaferIdle"] == 14)
			{
				Set ("Loafer_idle" + Quest["LoaferIdle"], PlayerAction.Ok, "Loafer", 0, 100, TextAction.Clear, 10);
				yield return null;
			}
			else
			{
				Set ("Loafer_idle" + Quest["LoaferIdle"], PlayerAction.Ok, "Loafer", 0, 100);
				yield return null;
			}
			Quest["LoaferIdle"]++;
			if (Quest["LoaferIdle"] == 16)
			{
				Quest["LoaferIdle"] = 0;
			}
		}
	}
}
