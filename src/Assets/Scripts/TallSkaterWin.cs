/*
 * Shows one win line, records the result as 2 and saves.
 */
using System.Collections;

public class TallSkaterWin: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("TallSkater_win0", PlayerAction.Ok, "TallSkater", 1);
    yield return null;
    Quest["ResultTallSkater"] = 2;
    Save();
  }
}
