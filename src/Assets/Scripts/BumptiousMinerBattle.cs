/*
 * Asks the miner a yes/no question; a yes starts a two-round battle for a Martian booster and 10
 * gold, and a no just shows a refusal line.
 */
using System.Collections;

public class BumptiousMinerBattle: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("BumptiousMiner_battle0", PlayerAction.YesNo, "BumptiousMiner");
    yield return null;
    // Yes is read only after the question's pause has been resumed.
    if(Yes)
    {
      Set("BumptiousMiner_battleyes0", PlayerAction.Freeze, "BumptiousMiner");
      yield return null;
      Battle("BumptiousMinerBattle", boosterReward: EBooster.Martian, goldReward: 10, winConversation: "BumptiousMinerWin", loseConversation: "BumptiousMinerLose", roundsToWin: 2);
    }
    else
    {
      Set("BumptiousMiner_battleno0", PlayerAction.Ok, "BumptiousMiner");
      yield return null;
    }
  }
}
