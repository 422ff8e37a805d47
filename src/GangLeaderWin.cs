/*
 * Plays twenty-five win lines in a fixed order, then records the win and rewrites a batch of quest
 * values. Setting the intermission stage to 100 sends later GangLeaderIdle runs into their
 * sixteen-line idlec loop. The talk icon placed in slot 0 makes talking to the gang leader start
 * that conversation. Saving runs last, after every quest value and the icon have been set.
 */
using UnityEngine;
using System.Collections;


public class GangLeaderWin : Conversation
{
    public override IEnumerator Proceed()
    {
        // Lines are shown one per yield, so the quest changes below happen only if the coroutine
        // is resumed past the final line.
        Set("GangLeader_win0", PlayerAction.Ok, "GangLeader", 1);
        yield return null;
        
        Set("GangLeader_win1", PlayerAction.Ok, "GangLeader", 1);
        yield return null;
        
        Set("GangLeader_win2", PlayerAction.Ok, "TheKid", 1);
        yield return null;
        
        Set("GangLeader_win3", PlayerAction.Ok, "TheBruiser");
        yield return null;
        
        Set("GangLeader_win4", PlayerAction.Ok, "GangLeader");
        yield return null;
        
        Set("GangLeader_win5", PlayerAction.Ok, "TheKid");
        yield return null;
        
        Set("GangLeader_win6", PlayerAction.Ok, "GangLeader");
        yield return null;
        
        Set("GangLeader_win7", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 21);
        yield return null;
        
        Set("GangLeader_win8", PlayerAction.Ok, "TheBruiser");
        yield return null;
        
        Set("GangLeader_win9", PlayerAction.Ok, "TheKid");
        yield return null;
        
        Set("GangLeader_win10", PlayerAction.Ok, "MysteriousThug", 1);
        yield return null;
        
        Set("GangLeader_win11", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("GangLeader_win12", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("GangLeader_win13", PlayerAction.Ok, "MysteriousThug", 1);
        yield return null;
        
        Set("GangLeader_win14", PlayerAction.Ok, "MysteriousThug");
        yield return null;
        
        Set("GangLeader_win15", PlayerAction.Ok, "TheBruiser");
        yield return null;
        
        Set("GangLeader_win16", PlayerAction.Ok, "MysteriousLady");
        yield return null;
        
        Set("GangLeader_win17", PlayerAction.Ok, "MysteriousLady");
        yield return null;
        
        Set("GangLeader_win18", PlayerAction.Ok, "MysteriousLady");
        yield return null;
        
        Set("GangLeader_win19", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("GangLeader_win20", PlayerAction.Ok, "TheKid");
        yield return null;
        
        Set("GangLeader_win21", PlayerAction.Ok, "TheBruiser");
        yield return null;
        
        Set("GangLeader_win22", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("GangLeader_win23", PlayerAction.Ok, "Self");
        yield return null;
        
        Set("GangLeader_win24", PlayerAction.Ok, "Self");
        yield return null;
        
        
        // ResultGangLeader becomes 2 here, while the lose conversation writes 1, so the two
        // outcomes stay distinct.
        Quest["ResultGangLeader"] = 2;
        Quest["IntermissionDarkAlley"] = 100;
        Quest["UnlockBattleStadium"] = 100;
        Quest["Help_BattleStadium"] = 100;
        Quest["Help_MysteriousLady"] = 100;
        Quest["VisitedDarkAlley"] = 100;
        // VisitedTurnipCorp is cleared to 0 while the other visit and help keys are raised, and
        // the two Legendary keys start at 1.
        Quest["VisitedTurnipCorp"] = 0;
        Quest["LegendaryTurnipCorp"] = 1;
        Quest["LegendaryBattleStadium"] = 1;
        Quest["RudeSkaterLocation"] = 1;
        Quest["AllowExtra4"] = 100;
        
        // The delegate does not run here. It runs later, when the icon's talk action fires, and
        // opens GangLeaderIdle, which now takes its stage-above-4 branch.
        Room.Current.Character(0, new Room.Icon(ECharacter.GangLeader, EAction.Talk, delegate()
        {
            Room.Current.Converse("GangLeaderIdle");
        }));
        
        Save();
    }
}
