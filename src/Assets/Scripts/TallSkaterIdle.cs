/*
 * Plays the tall skater's idle chatter. While IntermissionDarkAlley is 1 it shows one fixed line
 * and leaves the counter alone. Otherwise TallSkaterIdle in Quest selects one of sixteen scenes,
 * advances once per conversation and wraps after 15. Several scenes add lines from RudeSkater or
 * HipSkater only when RudeSkaterLocation or HipSkaterLocation is 0, so the same counter value can
 * play out differently depending on those location values.
 */
using System.Collections;

public class TallSkaterIdle: Conversation
{
  public override IEnumerator Proceed()
  {
    // This branch never reaches the increment, so the rotation resumes where it stopped once the
    // intermission value changes.
    if(Quest["IntermissionDarkAlley"] == 1)
    {
      Set("IntermissionDarkAlley_a1", PlayerAction.Ok, "TallSkater");
      yield return null;
    }
    else
    {
      if(Quest["TallSkaterIdle"] == 0)
      {
        Set("TallSkater_idle0", PlayerAction.Ok, "TallSkater");
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 1)
      {
        Set("TallSkater_idle1", PlayerAction.Ok, "TallSkater");
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 2)
      {
        Set("TallSkater_idle2", PlayerAction.Ok, "TallSkater", 1);
        yield return null;
        // RudeSkater only adds a line when RudeSkaterLocation is 0; any other value skips the
        // extra line.
        if(Quest["RudeSkaterLocation"] == 0)
        {
          Set("TallSkater_idle2x", PlayerAction.Ok, "RudeSkater");
          yield return null;
        }
      }
      else if(Quest["TallSkaterIdle"] == 3)
      {
        Set("TallSkater_idle3", PlayerAction.Ok, "TallSkater", talkie: 22);
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 4)
      {
        Set("TallSkater_idle4", PlayerAction.Ok, "TallSkater");
        yield return null;
        // The whole HipSkater exchange depends on HipSkaterLocation being 0, and inside it the
        // second line comes from RudeSkater or, if RudeSkaterLocation is not 0, from TallSkater
        // instead.
        if(Quest["HipSkaterLocation"] == 0)
        {
          Set("TallSkater_idle4x", PlayerAction.Ok, "HipSkater");
          yield return null;
          if(Quest["RudeSkaterLocation"] == 0)
          {
            Set("TallSkater_idle4x2", PlayerAction.Ok, "RudeSkater");
            yield return null;
          }
          else
          {
            Set("TallSkater_idle4x2x", PlayerAction.Ok, "TallSkater");
            yield return null;
          }
          Set("TallSkater_idle4x3", PlayerAction.Ok, "HipSkater");
          yield return null;
          Set("TallSkater_idle4x4", PlayerAction.Ok, "TallSkater", 1);
          yield return null;
        }
      }
      else if(Quest["TallSkaterIdle"] == 5)
      {
        Set("TallSkater_idle5", PlayerAction.Ok, "TallSkater");
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 6)
      {
        Set("TallSkater_idle6", PlayerAction.Ok, "TallSkater", 1, talkie: 22);
        yield return null;
        // When HipSkaterLocation is not 0, scene 6 is just the single TallSkater line.
        if(Quest["HipSkaterLocation"] == 0)
        {
          Set("TallSkater_idle6x", PlayerAction.Ok, "HipSkater", 1);
          yield return null;
          Set("TallSkater_idle6x2", PlayerAction.Ok, "TallSkater");
          yield return null;
        }
      }
      else if(Quest["TallSkaterIdle"] == 7)
      {
        Set("TallSkater_idle7", PlayerAction.Ok, "TallSkater");
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 8)
      {
        Set("TallSkater_idle8", PlayerAction.Ok, "TallSkater");
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 9)
      {
        Set("TallSkater_idle9", PlayerAction.Ok, "TallSkater", talkie: 21);
        yield return null;
        // Either way scene 9 has a second line: RudeSkater replies when RudeSkaterLocation is 0,
        // and otherwise idle9x3 takes its place.
        if(Quest["RudeSkaterLocation"] == 0)
        {
          Set("TallSkater_idle9x", PlayerAction.Ok, "RudeSkater");
          yield return null;
          Set("TallSkater_idle9x2", PlayerAction.Ok, "TallSkater");
          yield return null;
        }
        else
        {
          Set("TallSkater_idle9x3", PlayerAction.Ok, "TallSkater");
          yield return null;
        }
      }
      else if(Quest["TallSkaterIdle"] == 10)
      {
        Set("TallSkater_idle10", PlayerAction.Ok, "TallSkater");
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 11)
      {
        Set("TallSkater_idle11", PlayerAction.Ok, "TallSkater", talkie: 4);
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 12)
      {
        Set("TallSkater_idle12", PlayerAction.Ok, "TallSkater", 1, talkie: 22);
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 13)
      {
        Set("TallSkater_idle13", PlayerAction.Ok, "TallSkater");
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 14)
      {
        Set("TallSkater_idle14", PlayerAction.Ok, "TallSkater", talkie: 5);
        yield return null;
      }
      else if(Quest["TallSkaterIdle"] == 15)
      {
        // Scene 15 turns on RudeSkaterLocation: 0 plays a yes/no exchange with RudeSkater, and any
        // other value shows the TallSkater_idle16 key, which is only reached through counter 15.
        if(Quest["RudeSkaterLocation"] == 0)
        {
          Set("TallSkater_idle15", PlayerAction.Ok, "TallSkater");
          yield return null;
          Set("TallSkater_idle15x", PlayerAction.Ok, "RudeSkater");
          yield return null;
          // The answer to this YesNo prompt picks which of the two branches below runs.
          Set("TallSkater_idle15x2", PlayerAction.YesNo, "TallSkater");
          yield return null;
          if(Yes)
          {
            Set("TallSkater_idle15x3yes", PlayerAction.Ok, "TallSkater");
            yield return null;
            Set("TallSkater_idle15x3yes2", PlayerAction.Ok, "RudeSkater");
            yield return null;
            Set("TallSkater_idle15x3yes3", PlayerAction.Ok, "TallSkater");
            yield return null;
            Set("TallSkater_idle15x3yes4", PlayerAction.Ok, "RudeSkater");
            yield return null;
            Set("TallSkater_idle15x3yes5", PlayerAction.Ok, "TallSkater");
            yield return null;
            // The closing reply comes from HipSkater when HipSkaterLocation is 0, and from
            // RudeSkater otherwise.
            if(Quest["HipSkaterLocation"] == 0)
            {
              Set("TallSkater_idle15x3yes6", PlayerAction.Ok, "HipSkater");
              yield return null;
            }
            else
            {
              Set("TallSkater_idle15x3yes7", PlayerAction.Ok, "RudeSkater");
              yield return null;
            }
          }
          // Tested as a separate if on No rather than an else, so this branch runs only when the
          // No flag is set.
          if(No)
          {
            Set("TallSkater_idle15x3no", PlayerAction.Ok, "TallSkater", 1);
            yield return null;
            Set("TallSkater_idle15x3no2", PlayerAction.Ok, "RudeSkater");
            yield return null;
          }
        }
        else
        {
          Set("TallSkater_idle16", PlayerAction.Ok, "TallSkater", talkie: 6);
          yield return null;
        }
      }
      Quest["TallSkaterIdle"]++;
      // The wrap at 16 keeps the counter in 0 to 15, matching the sixteen scenes above; e.g. after
      // scene 15 it goes to 16 and resets to 0.
      if(Quest["TallSkaterIdle"] == 16) Quest["TallSkaterIdle"] = 0;
    }
  }
}
