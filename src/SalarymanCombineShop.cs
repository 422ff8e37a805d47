/*
 * Offers the salaryman's combine shop with a yes/no prompt and, on yes, opens alchemy.
 */
using UnityEngine;
using System.Collections;


public class SalarymanCombineShop : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("Salaryman_shop" + Random % 4, PlayerAction.YesNo, "Salaryman");
        yield return null;
        
        if (Yes)
        {
            Set("Salaryman_shopyes" + Random % 4, PlayerAction.Freeze, "Salaryman");
            yield return null;
            
            // FirstResetAlchemy moves from 0 to 1 only once, and any value already set is kept.
            if (Quest["FirstResetAlchemy"] == 0)
                Quest["FirstResetAlchemy"] = 1;

            Alchemy();
        }
        else if (No)
        {
        }
    }
}
