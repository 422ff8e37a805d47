/*
 * Asks the tall skater a yes/no question; a yes starts a two-round battle for a FateOfTheEarth
 * booster and 10 gold, and a no shows a refusal line.
 */
using System.Collections;

public class TallSkaterBattle: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("TallSkater_battle0", PlayerAction.YesNo, "TallSkater");
    yield return null;
    if(Yes)
    {
      Set("TallSkater_battleyes0", PlayerAction.Freeze, "TallSkater");
      yield return null;
      Battle("TallSkaterBattle", boosterReward: EBooster.FateOfTheEarth, goldReward: 10, winConversation: "TallSkaterWin", loseConversation: "TallSkaterLose", roundsToWin: 2);
    }
    else
    {
      Set("TallSkater_battleno0", PlayerAction.Ok, "TallSkater", 1);
      yield return null;
    }
  }
}
