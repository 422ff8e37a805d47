/// <summary>
/// Shows one line, records Lost in ResultMagicalFox, adds one to LossesMagicalFox and then saves.
/// </summary>
public class MagicalFoxLose : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("MagicalFox_lose0", PlayerAction.Ok, "MagicalFox", 1, 100);
		yield return null;
		Quest["ResultMagicalFox"] = (int)EResult.Lost;
		Quest["LossesMagicalFox"]++;
		Save ();
	}
}
