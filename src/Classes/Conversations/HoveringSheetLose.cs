/*
 * Shows HoveringSheet's loss line and sets ResultHoveringSheet to 1, so the next battle opens with
 * the rematch line. It then counts the loss and saves.
 */
using UnityEngine;
using System.Collections;

public class HoveringSheetLose: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("HoveringSheet_lose0", PlayerAction.Ok, "HoveringSheet", 1);
        yield return null;
        
        Quest["ResultHoveringSheet"] = 1;
        Quest["LossesHoveringSheet"]++;
        
        Save();
    }
}
