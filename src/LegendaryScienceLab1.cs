/*
 * Plays four salaryman lines, then sets LegendaryScienceLab to 2 and the salaryman's help key to
 * 100. The second science lab conversation writes 6 to the same key.
 */
using UnityEngine;
using System.Collections;


public class LegendaryScienceLab1 : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("LegendaryScienceLab_a0", PlayerAction.Ok, "Salaryman");
        yield return null;
        
        Set("LegendaryScienceLab_a1", PlayerAction.Ok, "Salaryman");
        yield return null;
        
        Set("LegendaryScienceLab_a2", PlayerAction.Ok, "Salaryman");
        yield return null;
        
        Set("LegendaryScienceLab_a3", PlayerAction.Ok, "Salaryman");
        yield return null;
        
        
        Quest["LegendaryScienceLab"] = 2;
        Quest["Help_Salaryman"] = 100;
    }
}
