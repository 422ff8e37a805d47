/*
 * Shows the turnip's lose line, then records a loss, counts it and saves.
 */
using System.Collections;

public class SuitedTurnipLose: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("SuitedTurnip_lose0", PlayerAction.Ok, "SuitedTurnip");
    yield return null;
    Quest["ResultSuitedTurnip"] = 1;
    Quest["LossesSuitedTurnip"]++;
    Save();
  }
}
