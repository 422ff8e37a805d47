/*
 * Picks Hothead's next idle line from two quest values. ResultHothead is 0 before a battle, 1
 * after HotheadLose and 2 after HotheadWin. The shared counter HotheadIdle indexes the line key
 * and advances by one per finished talk. Before a win the counter wraps at 4; after a win it wraps
 * at 16, and some steps add a second Hothead line or DazzlingMan lines.
 */
using UnityEngine;
using System.Collections;

public class HotheadIdle: Conversation
{
    override public IEnumerator Proceed()
    {
        if(Quest["ResultHothead"] == 0)
        {
            // Step 3 is the only "idlea" line that uses the longer Set call.
            if(Quest["HotheadIdle"] == 3)
            {
                Set("Hothead_idlea" + Quest["HotheadIdle"], PlayerAction.Ok, "Hothead", 0, 100, TextAction.Clear, 17);
                yield return null;
            }
            else
            {
                Set("Hothead_idlea" + Quest["HotheadIdle"], PlayerAction.Ok, "Hothead");
                yield return null;
            }
            Quest["HotheadIdle"]++;
            if(Quest["HotheadIdle"] == 4)
                Quest["HotheadIdle"] = 0;
        }
        else if(Quest["ResultHothead"] == 1)
        {
            Set("Hothead_idleb" + Quest["HotheadIdle"], PlayerAction.Ok, "Hothead");
            yield return null;
            Quest["HotheadIdle"]++;
            if(Quest["HotheadIdle"] == 4)
                Quest["HotheadIdle"] = 0;
        }
        else
        {
            // Steps 0, 7 and 15 use the longer Set call with extra arguments.
            if(Quest["HotheadIdle"] == 0)
            {
                Set("Hothead_idlec" + Quest["HotheadIdle"], PlayerAction.Ok, "Hothead", 0, 100, TextAction.Clear, 2);
                yield return null;
            }
            else if(Quest["HotheadIdle"] == 7)
            {
                Set("Hothead_idlec" + Quest["HotheadIdle"], PlayerAction.Ok, "Hothead", 0, 100, TextAction.Clear, 34);
                yield return null;
            }
            else if(Quest["HotheadIdle"] == 15)
            {
                Set("Hothead_idlec" + Quest["HotheadIdle"], PlayerAction.Ok, "Hothead", 0, 100, TextAction.Clear, 3);
                yield return null;
            }
            else
            {
                Set("Hothead_idlec" + Quest["HotheadIdle"], PlayerAction.Ok, "Hothead");
                yield return null;
            }
            // These three checks are separate ifs, but each tests a different counter value, so at
            // most one adds lines. At step 0 Hothead speaks twice in a row.
            if(Quest["HotheadIdle"] == 0)
            {
                Set("Hothead_idlec0x", PlayerAction.Ok, "Hothead");
                yield return null;
            }
            if(Quest["HotheadIdle"] == 2)
            {
                Set("Hothead_idlec2x", PlayerAction.Ok, "DazzlingMan");
                yield return null;
            }
            if(Quest["HotheadIdle"] == 13)
            {
                Set("Hothead_idlec13x", PlayerAction.Ok, "DazzlingMan");
                yield return null;
            
                Set("Hothead_idlec13x2", PlayerAction.Ok, "DazzlingMan");
                yield return null;
            }
            // The counter carries over from the 0-to-3 cycle when ResultHothead becomes 2. Step 15
            // becomes 16 here and is reset to 0.
            Quest["HotheadIdle"]++;
            if(Quest["HotheadIdle"] == 16)
                Quest["HotheadIdle"] = 0;
        }
    }
}
