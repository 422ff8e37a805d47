/*
 * Plays one or two lines before the fight, then starts the salaryman battle with its win and lose
 * conversations.
 */
using UnityEngine;
using System.Collections;


public class SalarymanBattle : Conversation
{
    public override IEnumerator Proceed()
    {
        // A ResultSalaryman of 0 picks the one-line first-meeting intro, and any other value plays
        // the two-line rematch intro before the same battle.
        if (Quest["ResultSalaryman"] == 0)
        {
            Set("Salaryman_battlefirst0", PlayerAction.Freeze, "Salaryman");
            yield return null;
        }
        else
        {
            Set("Salaryman_battlesecond0", PlayerAction.Ok, "Salaryman");
            yield return null;
            
            Set("Salaryman_battlesecond1", PlayerAction.Freeze, "Salaryman");
            yield return null;
        }
        
        Battle("SalarymanBattle", EBooster.HighExplosive, 15, "SalarymanWin", "SalarymanLose", 2);
    }
}
