/*
 * Shows a first-time line or a rematch line depending on whether ResultHoveringSheet is still 0.
 * It then starts the battle, with HoveringSheetWin and HoveringSheetLose named for the two
 * outcomes.
 */
using UnityEngine;
using System.Collections;

public class HoveringSheetBattle: Conversation
{
    override public IEnumerator Proceed()
    {
        if(Quest["ResultHoveringSheet"] == 0)
        {
            Set("HoveringSheet_battlefirst0", PlayerAction.Freeze, "HoveringSheet");
            yield return null;
        }
        else
        {
            Set("HoveringSheet_battlesecond0", PlayerAction.Freeze, "HoveringSheet");
            yield return null;
        }
        Battle("HoveringSheetBattle", EBooster.HealthyWeapon, 10, "HoveringSheetWin", "HoveringSheetLose", 2);
    }
}
