/*
 * Shows the tall skater's lose line, then records a loss, counts it and saves.
 */
using System.Collections;

public class TallSkaterLose: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("TallSkater_lose0", PlayerAction.Ok, "TallSkater", 1);
    yield return null;
    Quest["ResultTallSkater"] = 1;
    Quest["LossesTallSkaterBooster"]++;
    Save();
  }
}
