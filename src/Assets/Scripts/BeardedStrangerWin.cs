/*
 * Plays three win lines, then records the win and updates the HouseOnWheels quest values, leaves
 * the stranger's icon with only a talk action, rebinds the room arrows and saves.
 */
using System.Collections;

public class BeardedStrangerWin: Conversation
{
  public override IEnumerator Proceed()
  {
    Set("BeardedStranger_win0", PlayerAction.Ok, "BeardedStranger", 1);
    yield return null;
    Set("BeardedStranger_win1", PlayerAction.Ok, "BeardedStranger", 1);
    yield return null;
    Set("BeardedStranger_win2", PlayerAction.Ok, "Self");
    yield return null;
    Quest["ResultBeardedStranger"] = 2;
    Quest["LegendaryHouseOnWheels"] = 6;
    Quest["UnlockHouseOnWheels2"] = 100;
    Room.Current.Character(0, new Room.Icon(ECharacter.BeardedStranger, EAction.Talk, () => Room.Current.Converse("BeardedStrangerIdle"), EAction.Null, null));
    // Requires the current room to be a HouseOnWheels, whose Proceed the arrows call.
    Room.Current.Arrows((Room.Current as HouseOnWheels).Proceed, null, true, false);
    Save();
  }
}
