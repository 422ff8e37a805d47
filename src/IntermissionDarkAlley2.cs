/*
 * Runs the dark alley confrontation as a series of lines, then asks a yes/no question whose answer
 * picks one reply. After three more lines, it moves the stage to 3, sets two help keys and starts
 * a battle with its win and lose conversations.
 */
using UnityEngine;
using System.Collections;


public class IntermissionDarkAlley2 : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("IntermissionDarkAlley_a10", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("IntermissionDarkAlley_a11", PlayerAction.Ok, "TheBruiser");
        yield return null;
        
        Set("IntermissionDarkAlley_a12", PlayerAction.Ok, "GangLeader");
        yield return null;
        
        Set("IntermissionDarkAlley_a13", PlayerAction.Ok, "TheBruiser");
        yield return null;
        
        Set("IntermissionDarkAlley_a14", PlayerAction.YesNo, "GangLeader");
        yield return null;
        
        // If the answer is neither Yes nor No, both replies are skipped and the talk goes straight
        // on to a16.
        if (Yes)
        {
            Set("IntermissionDarkAlley_a15yes", PlayerAction.Ok, "GangLeader");
            yield return null;
        }
        else if (No)
        {
            Set("IntermissionDarkAlley_a15no", PlayerAction.Ok, "GangLeader");
            yield return null;
        }
        
        Set("IntermissionDarkAlley_a16", PlayerAction.Ok, "TheBruiser");
        yield return null;
        
        Set("IntermissionDarkAlley_a17", PlayerAction.Ok, "GangLeader");
        yield return null;
        
        Set("IntermissionDarkAlley_a18", PlayerAction.Freeze, "TheBruiser");
        yield return null;
        
        
        
        // Stage 3 still keeps GangLeaderIdle in its idlea loop, which covers stages 0 to 3.
        Quest["IntermissionDarkAlley"] = 3;
        Quest["Help_TheBruiser"] = 100;
        Quest["Help_GangLeader"] = 100;
        
        Battle("TheBruiserBattle", EBooster.Bizarre, 20, "TheBruiserWin", "TheBruiserLose", 2);
    }
}
