/*
 * Rotates the suited turnip's idle lines with one counter in Quest shared by four line sets.
 * LegendaryTurnipCorp at 2 overrides the rest with set d. Otherwise ResultSuitedTurnip picks set a
 * before any result, set b after a loss, and the sixteen-line set c for any other value. Sets a, b
 * and d wrap at 4, and set c wraps at 16.
 */
using System.Collections;

public class SuitedTurnipIdle: Conversation
{
  public override IEnumerator Proceed()
  {
    // Checked before the result, so while this value is 2 the battle outcome has no effect on
    // which lines appear.
    if(Quest["LegendaryTurnipCorp"] == 2)
    {
      Set("SuitedTurnip_idled" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip");
      yield return null;
      Quest["SuitedTurnipIdle"]++;
      // Wraps at 4: counter 3 shows idled3 and then resets to 0.
      if(Quest["SuitedTurnipIdle"] == 4) Quest["SuitedTurnipIdle"] = 0;
    }
    else if(Quest["ResultSuitedTurnip"] == 0)
    {
      Set("SuitedTurnip_idlea" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip");
      yield return null;
      Quest["SuitedTurnipIdle"]++;
      if(Quest["SuitedTurnipIdle"] == 4) Quest["SuitedTurnipIdle"] = 0;
    }
    else if(Quest["ResultSuitedTurnip"] == 1)
    {
      Set("SuitedTurnip_idleb" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip");
      yield return null;
      Quest["SuitedTurnipIdle"]++;
      if(Quest["SuitedTurnipIdle"] == 4) Quest["SuitedTurnipIdle"] = 0;
    }
    else
    {
      // In set c, counter values 1, 6, 8, 10, 11, 13 and 14 pass a talkie argument; the rest show
      // the plain keyed line.
      if(Quest["SuitedTurnipIdle"] == 1)
      {
        Set("SuitedTurnip_idlec" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip", talkie: 27);
        yield return null;
      }
      else if(Quest["SuitedTurnipIdle"] == 6)
      {
        Set("SuitedTurnip_idlec" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip", talkie: 3);
        yield return null;
      }
      else if(Quest["SuitedTurnipIdle"] == 8)
      {
        Set("SuitedTurnip_idlec" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip", talkie: 9);
        yield return null;
      }
      else if(Quest["SuitedTurnipIdle"] == 10)
      {
        Set("SuitedTurnip_idlec" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip", talkie: 2);
        yield return null;
      }
      else if(Quest["SuitedTurnipIdle"] == 11)
      {
        Set("SuitedTurnip_idlec" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip", talkie: 28);
        yield return null;
      }
      else if(Quest["SuitedTurnipIdle"] == 13)
      {
        Set("SuitedTurnip_idlec" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip", talkie: 22);
        yield return null;
      }
      else if(Quest["SuitedTurnipIdle"] == 14)
      {
        Set("SuitedTurnip_idlec" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip", talkie: 21);
        yield return null;
      }
      else
      {
        Set("SuitedTurnip_idlec" + Quest["SuitedTurnipIdle"], PlayerAction.Ok, "SuitedTurnip");
        yield return null;
      }
      // The extra exchanges for values 7, 9 and 13 follow the main line and read the counter
      // before it advances; value 7 brings in the Intern for a three-line aside.
      if(Quest["SuitedTurnipIdle"] == 7)
      {
        Set("SuitedTurnip_idlec7x", PlayerAction.Ok, "Intern");
        yield return null;
        Set("SuitedTurnip_idlec7x2", PlayerAction.Ok, "SuitedTurnip");
        yield return null;
        Set("SuitedTurnip_idlec7x3", PlayerAction.Ok, "Intern");
        yield return null;
      }
      if(Quest["SuitedTurnipIdle"] == 9)
      {
        Set("SuitedTurnip_idlec9x", PlayerAction.Ok, "SuitedTurnip");
        yield return null;
        // Set c is only reached when LegendaryTurnipCorp is not 2, so here this test is true only
        // for values above 2.
        if(Quest["LegendaryTurnipCorp"] >= 2)
        {
          Set("SuitedTurnip_idlec9x2", PlayerAction.Ok, "BusinessCasualMan", 1);
          yield return null;
        }
      }
      if(Quest["SuitedTurnipIdle"] == 13)
      {
        Set("SuitedTurnip_idlec13x", PlayerAction.Ok, "SuitedTurnip");
        yield return null;
      }
      Quest["SuitedTurnipIdle"]++;
      // The counter advances once per conversation, so values 0 to 15 each play once per cycle.
      if(Quest["SuitedTurnipIdle"] == 16) Quest["SuitedTurnipIdle"] = 0;
    }
  }
}
