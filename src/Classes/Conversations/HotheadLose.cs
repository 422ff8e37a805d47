/*
 * Shows Hothead's loss line, sets ResultHothead to 1 so idle talk uses the "idleb" lines, counts
 * the loss and saves.
 */
using UnityEngine;
using System.Collections;

public class HotheadLose: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("Hothead_lose0", PlayerAction.Ok, "Hothead");
        yield return null;
        
        Quest["ResultHothead"] = 1;
        Quest["LossesHothead"]++;
        
        Save();
    }
}
