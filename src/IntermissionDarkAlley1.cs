/*
 * Plays one line from the player, then moves the dark alley intermission to stage 1.
 */
using UnityEngine;
using System.Collections;


public class IntermissionDarkAlley1 : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("IntermissionDarkAlley_a0", PlayerAction.Ok, "Self");
        yield return null;
        
        Quest["IntermissionDarkAlley"] = 1;
    }
}
