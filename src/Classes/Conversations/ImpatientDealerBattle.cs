/*
 * Asks whether to battle ImpatientDealer. On Yes it starts a battle whose outcomes run
 * ImpatientDealerWin or ImpatientDealerLose; on No it only shows a refusal line.
 */
using UnityEngine;
using System.Collections;

public class ImpatientDealerBattle: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("ImpatientDealer_battle0", PlayerAction.YesNo, "ImpatientDealer");
        yield return null;
        if(Yes)
        {
            Set("ImpatientDealer_battleyes0", PlayerAction.Freeze, "ImpatientDealer", 1);
            yield return null;
            
            // Null is passed where the other battles pass a booster, with 30 in the next position.
            Battle("ImpatientDealerBattle", null, 30, "ImpatientDealerWin", "ImpatientDealerLose", 2);
        }
        else
        {
            Set("ImpatientDealer_battleno0", PlayerAction.Ok, "ImpatientDealer", 1);
            yield return null;
        }
    }
}
