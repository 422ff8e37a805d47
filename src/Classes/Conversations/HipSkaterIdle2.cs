/*
 * Chooses HipSkater's next idle talk. While IntermissionDarkAlley is 1 it shows a single fixed
 * line and leaves the counter alone. Otherwise HipSkaterIdle indexes one of sixteen "idleb" lines.
 * Some of these are followed by replies from TallSkater and, only when RudeSkaterLocation is 0,
 * from RudeSkater. The counter advances by one per finished talk and wraps from 16 back to 0.
 */
using UnityEngine;
using System.Collections;

public class HipSkaterIdle2: Conversation
{
    override public IEnumerator Proceed()
    {
        // The counter is not touched in this branch, so the cycle resumes at the same step once
        // the intermission value changes.
        if(Quest["IntermissionDarkAlley"] == 1)
        {
            Set("IntermissionDarkAlley_a2", PlayerAction.Ok, "HipSkater");
            yield return null;
        }
        else
        {
            // Steps 2 and 4 use the longer Set call with extra arguments; the rest use the short
            // form.
            if(Quest["HipSkaterIdle"] == 2)
            {
                Set("HipSkater_idleb" + Quest["HipSkaterIdle"], PlayerAction.Ok, "HipSkater", 0, 100, TextAction.Clear, 2);
                yield return null;
            }
            else if(Quest["HipSkaterIdle"] == 4)
            {
                Set("HipSkater_idleb" + Quest["HipSkaterIdle"], PlayerAction.Ok, "HipSkater", 0, 100, TextAction.Clear, 22);
                yield return null;
            }
            else
            {
                Set("HipSkater_idleb" + Quest["HipSkaterIdle"], PlayerAction.Ok, "HipSkater");
                yield return null;
            }
            // Follow-ups run after the main line. At step 2 TallSkater always replies, and
            // RudeSkater adds a line only when RudeSkaterLocation is 0.
            if(Quest["HipSkaterIdle"] == 2)
            {
                Set("HipSkater_idleb2x", PlayerAction.Ok, "TallSkater");
                yield return null;
            
                if(Quest["RudeSkaterLocation"] == 0)
                {
                    Set("HipSkater_idleb2x2", PlayerAction.Ok, "RudeSkater");
                    yield return null;
                }
            }
            else if(Quest["HipSkaterIdle"] == 4)
            {
                Set("HipSkater_idleb4x", PlayerAction.Ok, "TallSkater", 1);
                yield return null;
            }
            else if(Quest["HipSkaterIdle"] == 7)
            {
                Set("HipSkater_idleb7x", PlayerAction.Ok, "TallSkater");
                yield return null;
            }
            else if(Quest["HipSkaterIdle"] == 10)
            {
                Set("HipSkater_idleb10x", PlayerAction.Ok, "TallSkater", 1);
                yield return null;
            
                if(Quest["RudeSkaterLocation"] == 0)
                {
                    Set("HipSkater_idleb10x2", PlayerAction.Ok, "RudeSkater");
                    yield return null;
            
                    Set("HipSkater_idleb10x3", PlayerAction.Ok, "TallSkater");
                    yield return null;
            
                    Set("HipSkater_idleb10x4", PlayerAction.Ok, "RudeSkater");
                    yield return null;
                }
            }
            else if(Quest["HipSkaterIdle"] == 12)
            {
                // At step 12 every follow-up depends on RudeSkaterLocation; when it is not 0, only
                // the main line is shown.
                if(Quest["RudeSkaterLocation"] == 0)
                {
                    Set("HipSkater_idleb12x", PlayerAction.Ok, "RudeSkater");
                    yield return null;
            
                    Set("HipSkater_idleb12x2", PlayerAction.Ok, "HipSkater");
                    yield return null;
            
                    Set("HipSkater_idleb12x3", PlayerAction.Ok, "RudeSkater");
                    yield return null;
                }
            }
            // Example: step 15 shows idleb15 with no follow-up, then the counter reaches 16 and is
            // reset to 0.
            Quest["HipSkaterIdle"]++;
            if(Quest["HipSkaterIdle"] == 16)
                Quest["HipSkaterIdle"] = 0;
        }
    }
}
