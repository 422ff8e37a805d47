/// <summary>
/// Shows the first-battle or second-battle intro depending on whether ResultMagicalFox is Untouched
/// or Lost, and shows nothing for any other result. It always yields once, then starts the battle,
/// naming MagicalFoxWin and MagicalFoxLose as the outcome conversations.
/// </summary>
public class MagicalFoxBattle : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		if (Quest["ResultMagicalFox"] == (int)EResult.Untouched)
		{
			Set ("MagicalFox_battlefirst0", PlayerAction.Freeze, "MagicalFox", 0, 100);
		}
		else if (Quest["ResultMagicalFox"] == (int)EResult.Lost)
		{
			Set ("MagicalFox_battlesecond0", PlayerAction.Freeze, "MagicalFox", 0, 100);
		}
		yield return null;
		Battle ("MagicalFoxBattle", EBooster.JamPacked, 10, "MagicalFoxWin", "MagicalFoxLose", 2);
	}
}
