/*
 * Plays a fourteen-line exchange between the player and two miners, then moves
 * LegendaryHouseOnWheels to 2 and sets both miners' help keys to 100. The three house-on-wheels
 * conversations write the stage values 2, 5 and 7 in turn.
 */
using UnityEngine;
using System.Collections;


public class LegendaryHouseOnWheels1 : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("LegendaryHouseOnWheels_a0", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a1", PlayerAction.Ok, "BumptiousMiner");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a2", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a3", PlayerAction.Ok, "BumptiousMiner");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a4", PlayerAction.Ok, "BumptiousMiner");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a5", PlayerAction.Ok, "VeteranMiner");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a6", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a7", PlayerAction.Ok, "VeteranMiner", 0, 100, TextAction.Clear, 9);
        yield return null;
        
        Set("LegendaryHouseOnWheels_a8", PlayerAction.Ok, "VeteranMiner");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a9", PlayerAction.Ok, "BumptiousMiner");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a10", PlayerAction.Ok, "VeteranMiner", 1);
        yield return null;
        
        Set("LegendaryHouseOnWheels_a11", PlayerAction.Ok, "BumptiousMiner");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a12", PlayerAction.Ok, "VeteranMiner");
        yield return null;
        
        Set("LegendaryHouseOnWheels_a13", PlayerAction.Ok, "BumptiousMiner", 1);
        yield return null;
        
        
        // The quest values change only after the last line's yield returns, so a conversation not
        // stepped through to its end leaves the stage unchanged.
        Quest["LegendaryHouseOnWheels"] = 2;
        Quest["Help_BumptiousMiner"] = 100;
        Quest["Help_VeteranMiner"] = 100;
    }
}
