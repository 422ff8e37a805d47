/// <summary>
/// Runs three talk cycles that share the MagicalFoxIdle counter. The "a" lines cycle through four
/// steps while ResultMagicalFox is Untouched, and the "b" lines do the same once it is Lost. For
/// any other result the "c" lines cycle through sixteen steps. Steps 6, 9 and 12 pass
/// TextAction.Clear with their own number, and steps 3, 8, 11, 13 and 15 add a follow-up line from
/// Delinquent or Stoneface. Because the counter carries over, the "c" cycle starts wherever the
/// earlier cycle stopped, somewhere from 0 to 3. For example, in the "c" cycle, counter 3 plays c3
/// and then Delinquent's c3x before moving to 4.
/// </summary>
public class MagicalFoxIdle : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		if (Quest["ResultMagicalFox"] == (int)EResult.Untouched)
		{
			Set ("MagicalFox_idlea" + Quest["MagicalFoxIdle"], PlayerAction.Ok, "MagicalFox", 0, 100);
			yield return null;
			Quest["MagicalFoxIdle"]++;
			if (Quest["MagicalFoxIdle"] == 4) Quest["MagicalFoxIdle"] = 0;
		}
		else if (Quest["ResultMagicalFox"] == (int)EResult.Lost)
		{
			Set ("MagicalFox_idleb" + Quest["MagicalFoxIdle"], PlayerAction.Ok, "MagicalFox", 0, 100);
			yield return null;
			Quest["MagicalFoxIdle"]++;
			if (Quest["MagicalFoxIdle"] == 4) Quest["MagicalFoxIdle"] = 0;
		}
		else
		{
			if (Quest["MagicalFoxIdle"] == 6)
			{
				Set ("MagicalFox_idlec" + Quest["MagicalFoxIdle"], PlayerAction.Ok, "MagicalFox", 0, 100, TextAction.Clear, 29);
				yield return null;
			}
			else if (Quest["MagicalFoxIdle"] == 9)
			{
				Set ("MagicalFox_idlec" + Quest["MagicalFoxIdle"], PlayerAction.Ok, "MagicalFox", 0, 100, TextAction.Clear, 9);
				yield return null;
			}
			else if (Quest["MagicalFoxIdle"] == 12)
			{
				Set ("MagicalFox_idlec" + Quest["MagicalFoxIdle"], PlayerAction.Ok, "MagicalFox", 0, 100, TextAction.Clear, 16);
				yield return null;
			}
			else
			{
				Set ("MagicalFox_idlec" + Quest["MagicalFoxIdle"], PlayerAction.Ok, "MagicalFox", 0, 100);
				yield return null;
			}
			if (Quest["MagicalFoxIdle"] == 3)
			{
				Set ("MagicalFox_idlec3x", PlayerAction.Ok, "Delinquent", 1, 100);
				yield return null;
			}
			else if (Quest["MagicalFoxIdle"] == 8)
			{
				Set ("MagicalFox_idlec8x", PlayerAction.Ok, "Stoneface", 1, 100);
				yield return null;
			}
			else if (Quest["MagicalFoxIdle"] == 11)
			{
				Set ("MagicalFox_idlec11x", PlayerAction.Ok, "Delinquent", 0, 100);
				yield return null;
			}
			else if (Quest["MagicalFoxIdle"] == 13)
			{
				Set ("MagicalFox_idlec13x", PlayerAction.Ok, "Stoneface", 0, 100);
				yield return null;
			}
			else if (Quest["MagicalFoxIdle"] == 15)
			{
				Set ("MagicalFox_idlec15x", PlayerAction.Ok, "Stoneface", 0, 100);
				yield return null;
			}
			Quest["MagicalFoxIdle"]++;
			if (Quest["MagicalFoxIdle"] == 16) Quest["MagicalFoxIdle"] = 0;
		}
	}
}
