/*
 * Plays five lines between the player and a bearded stranger, then sets two help keys to 100. It
 * raises LegendaryHouseOnWheels to 5, the middle of the 2, 5 and 7 values written by the
 * house-on-wheels conversations.
 */
using UnityEngine;
using System.Collections;


public class LegendaryHouseOnWheels2 : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("LegendaryHouseOnWheels_a20", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a21", PlayerAction.Ok, "BeardedStranger", 1);
        yield return null;
        
        Set("LegendaryHouseOnWheels_a22", PlayerAction.Ok, "BeardedStranger");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a23", PlayerAction.Ok, "BeardedStranger");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a24", PlayerAction.Ok, "Self");
        yield return null;
        
        
        Quest["Help_HouseOnWheels"] = 100;
        Quest["Help_BeardedStranger"] = 100;
        Quest["LegendaryHouseOnWheels"] = 5;
    }
}
