/*
 * Steps the miner's idle chatter through sixteen counter values kept in Quest, shows the line
 * named by the counter, some with a talkie argument, and then for values 1, 6 and 14 adds one or
 * two follow-up lines.
 */
using System.Collections;

public class BumptiousMinerIdle: Conversation
{
  public override IEnumerator Proceed()
  {
    if(Quest["BumptiousMinerIdle"] == 2)
    {
      Set("BumptiousMiner_idle" + Quest["BumptiousMinerIdle"], PlayerAction.Ok, "BumptiousMiner", talkie: 19);
      yield return null;
    }
    else if(Quest["BumptiousMinerIdle"] == 5)
    {
      Set("BumptiousMiner_idle" + Quest["BumptiousMinerIdle"], PlayerAction.Ok, "BumptiousMiner", talkie: 3);
      yield return null;
    }
    else if(Quest["BumptiousMinerIdle"] == 8)
    {
      Set("BumptiousMiner_idle" + Quest["BumptiousMinerIdle"], PlayerAction.Ok, "BumptiousMiner", talkie: 19);
      yield return null;
    }
    else if(Quest["BumptiousMinerIdle"] == 9)
    {
      Set("BumptiousMiner_idle" + Quest["BumptiousMinerIdle"], PlayerAction.Ok, "BumptiousMiner", talkie: 10);
      yield return null;
    }
    else
    {
      Set("BumptiousMiner_idle" + Quest["BumptiousMinerIdle"], PlayerAction.Ok, "BumptiousMiner");
      yield return null;
    }
    // The follow-ups read the counter before it advances, so they match the line just shown; e.g.
    // counter 14 shows idle14, idle14x and idle14x2, then becomes 15.
    if(Quest["BumptiousMinerIdle"] == 1)
    {
      Set("BumptiousMiner_idle1x", PlayerAction.Ok, "BumptiousMiner", talkie: 35);
      yield return null;
    }
    else if(Quest["BumptiousMinerIdle"] == 6)
    {
      Set("BumptiousMiner_idle6x", PlayerAction.Ok, "Self");
      yield return null;
    }
    else if(Quest["BumptiousMinerIdle"] == 14)
    {
      Set("BumptiousMiner_idle14x", PlayerAction.Ok, "BumptiousMiner", 1);
      yield return null;
      Set("BumptiousMiner_idle14x2", PlayerAction.Ok, "BumptiousMiner");
      yield return null;
    }
    Quest["BumptiousMinerIdle"]++;
    // Wraps after 15, so the keys run from idle0 to idle15.
    if(Quest["BumptiousMinerIdle"] == 16) Quest["BumptiousMinerIdle"] = 0;
  }
}
