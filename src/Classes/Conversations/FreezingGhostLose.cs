/*
 * After a lost battle, shows one line, sets ResultFreezingGhost to 1 so idle talk uses the "idleb"
 * lines, counts the loss and saves.
 */
using UnityEngine;
using System.Collections;

public class FreezingGhostLose: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("FreezingGhost_lose0", PlayerAction.Ok, "FreezingGhost");
        yield return null;
        
        Quest["ResultFreezingGhost"] = 1;
        Quest["LossesFreezingGhost"]++;
        
        Save();
    }
}
