/*
 * Shows ImpatientDealer's next idle line from the ImpatientDealerIdle counter, with a
 * SecurityGuard reply at steps 7 and 15. The counter advances after each finished talk and wraps
 * from 16 to 0, so step 15 is always followed by step 0.
 */
using UnityEngine;
using System.Collections;

public class ImpatientDealerIdle: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("ImpatientDealer_idle" + Quest["ImpatientDealerIdle"], PlayerAction.Ok, "ImpatientDealer");
        yield return null;

        if(Quest["ImpatientDealerIdle"] == 7)
        {
            Set("ImpatientDealer_idle7x", PlayerAction.Ok, "SecurityGuard");
            yield return null;
        }
        else if(Quest["ImpatientDealerIdle"] == 15)
        {
            Set("ImpatientDealer_idle15x", PlayerAction.Ok, "SecurityGuard");
            yield return null;
        }
        Quest["ImpatientDealerIdle"]++;
        if(Quest["ImpatientDealerIdle"] == 16)
            Quest["ImpatientDealerIdle"] = 0;
    }
}
