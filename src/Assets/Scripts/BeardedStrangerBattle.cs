/*
 * Shows an opening line, then hands off to a battle whose outcome runs BeardedStrangerWin or
 * BeardedStrangerLose.
 */
using System.Collections;

public class BeardedStrangerBattle: Conversation
{
  public override IEnumerator Proceed()
  {
    // A result of 0 means no battle outcome yet; BeardedStrangerLose sets 1 and BeardedStrangerWin
    // sets 2, and both of those take the second line.
    if(Quest["ResultBeardedStranger"] == 0)
    {
      Set("BeardedStranger_battlefirst0", PlayerAction.Freeze, "BeardedStranger");
      yield return null;
    }
    else
    {
      Set("BeardedStranger_battlesecond0", PlayerAction.Freeze, "BeardedStranger");
      yield return null;
    }
    Battle("BeardedStrangerBattle", boosterReward: EBooster.Martian, goldReward: 15, winConversation: "BeardedStrangerWin", loseConversation: "BeardedStrangerLose", roundsToWin: 2);
  }
}
