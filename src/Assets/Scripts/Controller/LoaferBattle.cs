/// <summary>
/// Asks a YesNo question and yields before reading the answer. On Yes it shows the "b" intro when
/// LegendarySchool and LegendaryTheCave are both 100 and the "a" intro otherwise, then starts the
/// battle with LoaferWin and LoaferLose as the outcome conversations. On No it shows a single reply
/// and starts no battle.
/// </summary>
public class LoaferBattle : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("Loafer_battle0", PlayerAction.YesNo, "Loafer", 0, 100);
		yield return null;
		if (Yes)
		{
			if (Quest["LegendarySchool"] == 100 && Quest["LegendaryTheCave"] == 100)
			{
				Set ("Loafer_battleyesb0", PlayerAction.Freeze, "Loafer", 0, 100);
				yield return null;
			}
			else
			{
				Set ("Loafer_battleyesa0", PlayerAction.Freeze, "Loafer", 0, 100);
				yield return null;
			}
			Battle ("LoaferBattle", EBooster.IttleHeroes, 0, "LoaferWin", "LoaferLose", 1);
		}
		else
		{
			Set ("Loafer_battleno0", PlayerAction.Ok, "Loafer", 0, 100);
			yield return null;
		}
	}
}
