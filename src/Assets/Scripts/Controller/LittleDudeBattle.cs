/// <summary>
/// Picks an intro line from ResultLittleDude, the first-battle line when Untouched and the second
/// when Lost, and shows none for any other result. It yields once in every case, then starts the
/// battle, naming LittleDudeWin and LittleDudeLose as the conversations for each outcome.
/// </summary>
public class LittleDudeBattle : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		if (Quest["ResultLittleDude"] == (int)EResult.Untouched)
		{
			Set ("LittleDude_battlefirst0", PlayerAction.Freeze, "LittleDude", 0, 100);
		}
		else if (Quest["ResultLittleDude"] == (int)EResult.Lost)
		{
			Set ("LittleDude_battlesecond0", PlayerAction.Freeze, "LittleDude", 0, 100);
		}
		yield return null;
		Battle ("LittleDudeBattle", EBooster.HealthyWeapon, 10, "LittleDudeWin", "LittleDudeLose", 2);
	}
}
