/*
 * Shows a loss line and writes 1 to ResultHoveringSheet, the same value HoveringSheetLose writes.
 * It counts the loss under its own counter and saves.
 */
using UnityEngine;
using System.Collections;

public class HoveringSheetBoosterLose: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("HoveringSheet_boosterlose0", PlayerAction.Ok, "HoveringSheet");
        yield return null;
        
        Quest["ResultHoveringSheet"] = 1;
        Quest["LossesHoveringSheetBooster"]++;
        
        Save();
    }
}
