/*
 * Before a battle with Hothead, shows a first-time line or a rematch line depending on whether
 * ResultHothead is still 0. It then starts the battle, naming HotheadWin and HotheadLose for the
 * two outcomes.
 */
using UnityEngine;
using System.Collections;

public class HotheadBattle: Conversation
{
    override public IEnumerator Proceed()
    {
        if(Quest["ResultHothead"] == 0)
        {
            Set("Hothead_battlefirst0", PlayerAction.Freeze, "Hothead");
            yield return null;
        }
        else
        {
            Set("Hothead_battlesecond0", PlayerAction.Freeze, "Hothead");
            yield return null;
        }
        Battle("HotheadBattle", EBooster.FateOfTheEarth, 10, "HotheadWin", "HotheadLose", 2);
    }
}
