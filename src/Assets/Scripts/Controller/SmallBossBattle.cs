/// <summary>
/// Picks the first-battle or second-battle intro from ResultSmallBoss and shows none for any other
/// result. It always yields once before starting the battle, with SmallBossWin and SmallBossLose as
/// the outcome conversations.
/// </summary>
public class SmallBossBattle : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		if (Quest["ResultSmallBoss"] == (int)EResult.Untouched)
		{
			Set ("SmallBoss_battlefirst0", PlayerAction.Freeze, "SmallBoss", 0, 100);
		}
		else if (Quest["ResultSmallBoss"] == (int)EResult.Lost)
		{
			Set ("SmallBoss_battlesecond0", PlayerAction.Freeze, "SmallBoss", 0, 100);
		}
		yield return null;
		Battle ("SmallBossBattle", EBooster.JamPacked, 50, "SmallBossWin", "SmallBossLose", 2);
	}
}
