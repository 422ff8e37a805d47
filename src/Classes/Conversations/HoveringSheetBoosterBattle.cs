/*
 * Reached from the battle option that HoveringSheetWin puts on slot 0. On Yes it starts a battle
 * whose outcomes run HoveringSheetBoosterWin or HoveringSheetBoosterLose. On No it shows a refusal
 * line and changes no quest value.
 */
using UnityEngine;
using System.Collections;

public class HoveringSheetBoosterBattle: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("HoveringSheet_boosterbattle0", PlayerAction.YesNo, "HoveringSheet");
        yield return null;
        if(Yes)
        {
            Set("HoveringSheet_boosteryes0", PlayerAction.Freeze, "HoveringSheet");
            yield return null;
            
            // Uses the same battle name as HoveringSheetBattle, but with a different booster, 5
            // instead of 10, and its own outcome conversations.
            Battle("HoveringSheetBattle", EBooster.JamPacked, 5, "HoveringSheetBoosterWin", "HoveringSheetBoosterLose", 2);           
        }
        else
        {
            Set("HoveringSheet_boosterno0", PlayerAction.Ok, "HoveringSheet");
            yield return null;
        }
    }
}
