/*
 * Shows HoveringSheet's next idle line, indexed by the HoveringSheetIdle counter. The counter
 * advances after each finished talk and wraps from 16 back to 0. Unlike the other idle
 * conversations, this one reads no battle result.
 */
using UnityEngine;
using System.Collections;

public class HoveringSheetIdle: Conversation
{
    override public IEnumerator Proceed()
    {
        // Steps 5, 8, 12 and 15 use the longer Set call. Steps 5 and 12 pass 24 as the last
        // argument, and steps 8 and 15 pass 23.
        if(Quest["HoveringSheetIdle"] == 5)
        {
            Set("HoveringSheet_idle" + Quest["HoveringSheetIdle"], PlayerAction.Ok, "HoveringSheet", 0, 100, TextAction.Clear, 24);
            yield return null;
        }
        else if(Quest["HoveringSheetIdle"] == 8)
        {
            Set("HoveringSheet_idle" + Quest["HoveringSheetIdle"], PlayerAction.Ok, "HoveringSheet", 0, 100, TextAction.Clear, 23);
            yield return null;
        }
        else if(Quest["HoveringSheetIdle"] == 12)
        {
            Set("HoveringSheet_idle" + Quest["HoveringSheetIdle"], PlayerAction.Ok, "HoveringSheet", 0, 100, TextAction.Clear, 24);
            yield return null;
        }
        else if(Quest["HoveringSheetIdle"] == 15)
        {
            Set("HoveringSheet_idle" + Quest["HoveringSheetIdle"], PlayerAction.Ok, "HoveringSheet", 0, 100, TextAction.Clear, 23);
            yield return null;
        }
        else
        {
            Set("HoveringSheet_idle" + Quest["HoveringSheetIdle"], PlayerAction.Ok, "HoveringSheet");
            yield return null;
        }
        // Step 12 is the only step with a follow-up: a second HoveringSheet line with 1 as an
        // extra argument.
        if(Quest["HoveringSheetIdle"] == 12)
        {
            Set("HoveringSheet_idle12x", PlayerAction.Ok, "HoveringSheet", 1);
            yield return null;
        }
        // Example: step 15 shows idle15, then the counter becomes 16 and is reset to 0.
        Quest["HoveringSheetIdle"]++;
        if(Quest["HoveringSheetIdle"] == 16)
            Quest["HoveringSheetIdle"] = 0;
    }
}
