/*
 * Picks the gang leader's idle chatter from two quest counters. The dark alley intermission stage
 * chooses one of three line sets, and GangLeaderIdle picks the line within that set and goes up by
 * one per conversation. Stages 0 to 4 walk a four-step loop, and any stage above 4, such as the
 * 100 written by the win conversation, walks a sixteen-step loop. Each Set call shows one line,
 * and the yield after it hands control back until the coroutine is resumed.
 */
using UnityEngine;
using System.Collections;


public class GangLeaderIdle : Conversation
{
    public override IEnumerator Proceed()
    {
        // Stages 0 to 3 use the idlea lines, and the counter is appended to the key, so a counter
        // of 2 plays GangLeader_idlea2.
        if (Quest["IntermissionDarkAlley"] <= 3)
        {
            Set("GangLeader_idlea" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader");
            yield return null;
            
            // The counter advances and wraps after the line plays, so the next visit shows the
            // next line: 3 becomes 4 and resets to 0, giving idlea0 to idlea3 in turn.
            Quest["GangLeaderIdle"]++;
            if (Quest["GangLeaderIdle"] == 4)
                Quest["GangLeaderIdle"] = 0;
        }
        else if (Quest["IntermissionDarkAlley"] == 4)
        {
            // Only stage 4 uses the idleb set, with the same four-step loop and the same shared
            // counter.
            Set("GangLeader_idleb" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader");
            yield return null;
            
            Quest["GangLeaderIdle"]++;
            if (Quest["GangLeaderIdle"] == 4)
                Quest["GangLeaderIdle"] = 0;
        }
        else
        {
            // Stages above 4 use the idlec set, starting from whatever counter value the earlier
            // loops left, so this set can open mid-sequence. Indices 0, 2, 4, 6, 7, 9, 12 and 14
            // pass extra arguments to Set, and every other index takes the plain call.
            if (Quest["GangLeaderIdle"] == 0)
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 6);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 2)
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 6);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 4)
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 4);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 6)
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 22);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 7)
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 8);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 9)
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 28);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 12)
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 1);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 14)
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 9);
                yield return null;
            }
            else
            {
                Set("GangLeader_idlec" + Quest["GangLeaderIdle"], PlayerAction.Ok, "GangLeader");
                yield return null;
            }
            
            // A second chain adds follow-up lines for indices 1, 4, 7, 8, 9, 10, 13 and 15. For
            // example, index 4 plays idlec4, then idlec4x and idlec4x2, while indices 0, 2, 3, 5,
            // 6, 11, 12 and 14 play one line only.
            if (Quest["GangLeaderIdle"] == 1)
            {
                Set("GangLeader_idlec1x", PlayerAction.Ok, "TheKid", 1);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 4)
            {
                Set("GangLeader_idlec4x", PlayerAction.Ok, "TheBruiser");
                yield return null;
                Set("GangLeader_idlec4x2", PlayerAction.Ok, "GangLeader");
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 7)
            {
                Set("GangLeader_idlec7x", PlayerAction.Ok, "TheKid");
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 8)
            {
                Set("GangLeader_idlec8x", PlayerAction.Ok, "TheBruiser");
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 9)
            {
                Set("GangLeader_idlec9x", PlayerAction.Ok, "GangLeader");
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 10)
            {
                Set("GangLeader_idlec10x", PlayerAction.Ok, "TheKid");
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 13)
            {
                Set("GangLeader_idlec13x", PlayerAction.Ok, "TheKid", 1);
                yield return null;
            }
            else if (Quest["GangLeaderIdle"] == 15)
            {
                Set("GangLeader_idlec15x", PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, 33);
                yield return null;
                Set("GangLeader_idlec15x2", PlayerAction.Ok, "TheBruiser");
                yield return null;
                Set("GangLeader_idlec15x3", PlayerAction.Ok, "GangLeader");
                yield return null;
            }
            
            // Wrapping at 16 lets index 15 play its three extra lines before the loop restarts at
            // idlec0.
            Quest["GangLeaderIdle"]++;
            if (Quest["GangLeaderIdle"] == 16)
                Quest["GangLeaderIdle"] = 0;
        }
    }
}
