/*
 * Plays four cybermaster lines, then sets LegendaryScienceLab to 6 and the cybermaster's help key
 * to 100. The 6 is above the 2 written by the first science lab conversation.
 */
using UnityEngine;
using System.Collections;


public class LegendaryScienceLab2 : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("LegendaryScienceLab_a10", PlayerAction.Ok, "Cybermaster");
        yield return null;
        
        Set("LegendaryScienceLab_a11", PlayerAction.Ok, "Cybermaster");
        yield return null;
        
        Set("LegendaryScienceLab_a12", PlayerAction.Ok, "Cybermaster");
        yield return null;
        
        Set("LegendaryScienceLab_a13", PlayerAction.Ok, "Cybermaster");
        yield return null;
        
        
        Quest["LegendaryScienceLab"] = 6;
        Quest["Help_Cybermaster"] = 100;
    }
}
