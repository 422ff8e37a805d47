/*
 * Picks the FreezingGhost's next idle line from two quest values. ResultFreezingGhost chooses the
 * set of lines: 0 before any battle, 1 after FreezingGhostLose and 2 after FreezingGhostWin.
 * FreezingGhostIdle is a shared counter that indexes the line key and moves forward by one each
 * time a talk runs to its end. Before a win the counter cycles 0 to 3; after a win it cycles 0 to
 * 15, and some steps add follow-up lines from HoveringSheet. Each Set is followed by a yield, so
 * the iterator pauses there until it is resumed.
 */
using UnityEngine;
using System.Collections;

public class FreezingGhostIdle: Conversation
{
    override public IEnumerator Proceed()
    {
        if(Quest["ResultFreezingGhost"] == 0)
        {
            // The key is built by appending the counter, so counter 2 gives
            // "FreezingGhost_idlea2".
            Set("FreezingGhost_idlea" + Quest["FreezingGhostIdle"], PlayerAction.Ok, "FreezingGhost");
            yield return null;
            // The increment comes after the last yield, so the counter only advances once the
            // iterator is run to its end.
            Quest["FreezingGhostIdle"]++;
            if(Quest["FreezingGhostIdle"] == 4)
                Quest["FreezingGhostIdle"] = 0;
        }
        else if(Quest["ResultFreezingGhost"] == 1)
        {
            Set("FreezingGhost_idleb" + Quest["FreezingGhostIdle"], PlayerAction.Ok, "FreezingGhost");
            yield return null;
            Quest["FreezingGhostIdle"]++;
            if(Quest["FreezingGhostIdle"] == 4)
                Quest["FreezingGhostIdle"] = 0;
        }
        else
        {
            // Counters 4, 13 and 14 use the longer Set call with extra arguments; every other
            // value uses the short form.
            if(Quest["FreezingGhostIdle"] == 4)
            {
                Set("FreezingGhost_idlec" + Quest["FreezingGhostIdle"], PlayerAction.Ok, "FreezingGhost", 0, 100, TextAction.Clear, 2);
                yield return null;
            }
            else if(Quest["FreezingGhostIdle"] == 13)
            {
                Set("FreezingGhost_idlec" + Quest["FreezingGhostIdle"], PlayerAction.Ok, "FreezingGhost", 0, 100, TextAction.Clear, 9);
                yield return null;
            }
            else if(Quest["FreezingGhostIdle"] == 14)
            {
                Set("FreezingGhost_idlec" + Quest["FreezingGhostIdle"], PlayerAction.Ok, "FreezingGhost", 0, 100, TextAction.Clear, 27);
                yield return null;
            }
            else
            {
                Set("FreezingGhost_idlec" + Quest["FreezingGhostIdle"], PlayerAction.Ok, "FreezingGhost");
                yield return null;
            }
            // These follow-ups run after the main line; at counter 5 a HoveringSheet line is
            // followed by a FreezingGhost reply.
            if(Quest["FreezingGhostIdle"] == 5)
            {
                Set("FreezingGhost_idlec5x", PlayerAction.Ok, "HoveringSheet", 1);
                yield return null;
            
                Set("FreezingGhost_idlec5x2", PlayerAction.Ok, "FreezingGhost");
                yield return null;
            }
            else if(Quest["FreezingGhostIdle"] == 9)
            {
                Set("FreezingGhost_idlec9x", PlayerAction.Ok, "HoveringSheet");
                yield return null;
            }
            else if(Quest["FreezingGhostIdle"] == 15)
            {
                Set("FreezingGhost_idlec15x", PlayerAction.Ok, "HoveringSheet");
                yield return null;
            }
            // The counter is shared with the 0-to-3 cycle, so after a win it starts wherever that
            // cycle left it. Example: counter 15 shows idlec15 and idlec15x, then becomes 16 and
            // is reset to 0.
            Quest["FreezingGhostIdle"]++;
            if(Quest["FreezingGhostIdle"] == 16)
                Quest["FreezingGhostIdle"] = 0;
        }
    }
}
