/*
 * Shows the miner's single lose line, then records the loss, bumps its loss count and saves.
 */
using System.Collections;

public class BumptiousMinerLose: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("BumptiousMiner_lose0", PlayerAction.Ok, "BumptiousMiner");
    yield return null;
    Quest["ResultBumptiousMiner"] = 1;
    Quest["LossesBumptiousMinerBooster"]++;
    Save();
  }
}
