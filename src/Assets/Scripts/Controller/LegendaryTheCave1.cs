/// <summary>
/// Plays nine lines that alternate between Stoneface, Delinquent and MagicalFox, suspending at each
/// yield return null until the enumerator is advanced again. After the last line it sets
/// LegendaryTheCave to 2 and sets the four Help_ flags for the cave and its characters to 100. It
/// changes no room slots and does not call Save.
/// </summary>
public class LegendaryTheCave1 : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("LegendaryTheCave_a1", PlayerAction.Ok, "Stoneface", 0, 100);
		yield return null;
		Set ("LegendaryTheCave_a2", PlayerAction.Ok, "Delinquent", 0, 100);
		yield return null;
		Set ("LegendaryTheCave_a3", PlayerAction.Ok, "Stoneface", 0, 100);
		yield return null;
		Set ("LegendaryTheCave_a4", PlayerAction.Ok, "Delinquent", 0, 100);
		yield return null;
		Set ("LegendaryTheCave_a5", PlayerAction.Ok, "Delinquent", 0, 100);
		yield return null;
		Set ("LegendaryTheCave_a6", PlayerAction.Ok, "MagicalFox", 0, 100);
		yield return null;
		Set ("LegendaryTheCave_a7", PlayerAction.Ok, "Stoneface", 0, 100);
		yield return null;
		Set ("LegendaryTheCave_a8", PlayerAction.Ok, "Stoneface", 0, 100);
		yield return null;
		Set ("LegendaryTheCave_a9", PlayerAction.Ok, "Delinquent", 0, 100);
		yield return null;
		Quest["LegendaryTheCave"] = 2;
		Quest["Help_Stoneface"] = 100;
		Quest["Help_MagicalFox"] = 100;
		Quest["Help_Delinquent"] = 100;
		Quest["Help_TheCave"] = 100;
	}
}
