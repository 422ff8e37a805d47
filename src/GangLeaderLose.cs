/*
 * Plays two gang leader lines after a lost battle, then sets ResultGangLeader to 1, counts one
 * more loss and saves.
 */
using UnityEngine;
using System.Collections;


public class GangLeaderLose : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("GangLeader_lose0", PlayerAction.Ok, "GangLeader");
        yield return null;
        
        Set("GangLeader_lose1", PlayerAction.Ok, "GangLeader");
        yield return null;
        
        
        Quest["ResultGangLeader"] = 1;
        Quest["LossesGangLeader"]++;
        
        Save();
    }
}
