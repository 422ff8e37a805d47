/*
 * Cycles the bearded stranger's idle lines with one counter in Quest that all three line sets
 * share, and picks the set from ResultBeardedStranger: four lines before any battle result, four
 * after a loss, and sixteen otherwise.
 */
using System.Collections;

public class BeardedStrangerIdle: Conversation
{
  public override IEnumerator Proceed()
  {
    if(Quest["ResultBeardedStranger"] == 0)
    {
      Set("BeardedStranger_idlea" + Quest["BeardedStrangerIdle"], PlayerAction.Ok, "BeardedStranger");
      yield return null;
      Quest["BeardedStrangerIdle"]++;
      // Wraps at 4, e.g. counter 3 shows idlea3, becomes 4, then resets to 0.
      if(Quest["BeardedStrangerIdle"] == 4) Quest["BeardedStrangerIdle"] = 0;
    }
    else if(Quest["ResultBeardedStranger"] == 1)
    {
      Set("BeardedStranger_idleb" + Quest["BeardedStrangerIdle"], PlayerAction.Ok, "BeardedStranger");
      yield return null;
      Quest["BeardedStrangerIdle"]++;
      if(Quest["BeardedStrangerIdle"] == 4) Quest["BeardedStrangerIdle"] = 0;
    }
    else
    {
      // Any other result, such as 2 after a win, continues from whatever value the shared counter
      // holds; counter values 4, 8 and 12 pass a talkie argument.
      if(Quest["BeardedStrangerIdle"] == 4)
      {
        Set("BeardedStranger_idlec" + Quest["BeardedStrangerIdle"], PlayerAction.Ok, "BeardedStranger", talkie: 19);
        yield return null;
      }
      else if(Quest["BeardedStrangerIdle"] == 8)
      {
        Set("BeardedStranger_idlec" + Quest["BeardedStrangerIdle"], PlayerAction.Ok, "BeardedStranger", talkie: 0);
        yield return null;
      }
      else if(Quest["BeardedStrangerIdle"] == 12)
      {
        Set("BeardedStranger_idlec" + Quest["BeardedStrangerIdle"], PlayerAction.Ok, "BeardedStranger", talkie: 35);
        yield return null;
      }
      else
      {
        Set("BeardedStranger_idlec" + Quest["BeardedStrangerIdle"], PlayerAction.Ok, "BeardedStranger");
        yield return null;
      }
      Quest["BeardedStrangerIdle"]++;
      // This set runs from 0 to 15, e.g. counter 15 shows idlec15, becomes 16, then resets to 0.
      if(Quest["BeardedStrangerIdle"] == 16) Quest["BeardedStrangerIdle"] = 0;
    }
  }
}
