/*
 * Shows the next of sixteen rotating lose lines, then marks the result as a loss, counts it and
 * saves, so the idle and battle talk switch to other variants.
 */
using System.Collections;

public class BeardedStrangerLose: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("BeardedStranger_lose" + Quest["BeardedStrangerLosses"], PlayerAction.Ok, "BeardedStranger");
    yield return null;
    Quest["BeardedStrangerLosses"]++;
    if(Quest["BeardedStrangerLosses"] == 16) Quest["BeardedStrangerLosses"] = 0;
    Quest["ResultBeardedStranger"] = 1;
    Quest["LossesBeardedStranger"]++;
    Save();
  }
}
