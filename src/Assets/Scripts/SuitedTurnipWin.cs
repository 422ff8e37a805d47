/*
 * Plays six win lines, one of them by Self, then records the win, sets several HunkBump and
 * TurnipCorp quest values, drops the battle action from the turnip's icon and saves.
 */
using System.Collections;

public class SuitedTurnipWin: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("SuitedTurnip_win0", PlayerAction.Ok, "SuitedTurnip", 1);
    yield return null;
    Set("SuitedTurnip_win1", PlayerAction.Ok, "SuitedTurnip");
    yield return null;
    Set("SuitedTurnip_win2", PlayerAction.Ok, "Self");
    yield return null;
    Set("SuitedTurnip_win3", PlayerAction.Ok, "SuitedTurnip");
    yield return null;
    Set("SuitedTurnip_win4", PlayerAction.Ok, "SuitedTurnip");
    yield return null;
    Set("SuitedTurnip_win5", PlayerAction.Ok, "SuitedTurnip");
    yield return null;
    Quest["ResultSuitedTurnip"] = 2;
    Quest["LegendaryHunkBump"] = 4;
    Quest["UnlockHunkBump"] = 100;
    Quest["Help_HunkBump"] = 100;
    Quest["VisitedTurnipCorp"] = 100;
    // Uses the same slot as the intro but with EAction.Null and no callback, leaving only the talk
    // action wired.
    Room.Current.Character(1, new Room.Icon(ECharacter.SuitedTurnip, EAction.Talk, () => Room.Current.Converse("SuitedTurnipIdle"), EAction.Null, null));
    Save();
  }
}
