/*
 * Plays two intro lines, advances LegendaryHunkBump to 3 and puts the suited turnip into character
 * slot 1 with both talk and battle actions.
 */
using System.Collections;

public class SuitedTurnipIntro: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("SuitedTurnip_intro0", PlayerAction.Ok, "SuitedTurnip");
    yield return null;
    Set("SuitedTurnip_intro1", PlayerAction.Ok, "SuitedTurnip");
    yield return null;
    Quest["LegendaryHunkBump"] = 3;
    Room.Current.Character(1, new Room.Icon(ECharacter.SuitedTurnip, EAction.Talk, () => Room.Current.Converse("SuitedTurnipIdle"), EAction.Battle, () => Room.Current.Converse("SuitedTurnipBattle")));
  }
}
