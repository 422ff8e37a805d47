/*
 * Plays fourteen lines among the player, a fiery woman and the kid, then sets the fiery woman's
 * help key to 100. It sets LegendaryHouseOnWheels to 7, the highest stage any of the three
 * house-on-wheels conversations writes.
 */
using UnityEngine;
using System.Collections;


public class LegendaryHouseOnWheels3 : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("LegendaryHouseOnWheels_a30", PlayerAction.Ok, "FieryWoman");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a31", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a32", PlayerAction.Ok, "FieryWoman");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a33", PlayerAction.Ok, "TheKid", 1);
        yield return null;
        
        Set("LegendaryHouseOnWheels_a34", PlayerAction.Ok, "FieryWoman");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a35", PlayerAction.Ok, "TheKid");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a36", PlayerAction.Ok, "FieryWoman");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a37", PlayerAction.Ok, "TheKid", 1);
        yield return null;
        
        Set("LegendaryHouseOnWheels_a38", PlayerAction.Ok, "FieryWoman", 1);
        yield return null;
        
        Set("LegendaryHouseOnWheels_a39", PlayerAction.Ok, "TheKid", 1);
        yield return null;
        
        Set("LegendaryHouseOnWheels_a40", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a41", PlayerAction.Ok, "TheKid", 1);
        yield return null;
        
        Set("LegendaryHouseOnWheels_a42", PlayerAction.Ok, "FieryWoman");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a43", PlayerAction.Ok, "TheKid", 1);
        yield return null;
        
        
        // Both assignments follow the final yield, so they happen only once the whole exchange has
        // been stepped through.
        Quest["Help_FieryWoman"] = 100;
        Quest["LegendaryHouseOnWheels"] = 7;
    }
}
