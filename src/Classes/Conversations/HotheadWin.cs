/*
 * Plays the victory exchange between Hothead and DazzlingMan, ending with a yes/no question. The
 * answer only picks DazzlingMan's reply. Afterwards it records the win, updates the room's
 * character slots and saves.
 */
using UnityEngine;
using System.Collections;

public class HotheadWin: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("Hothead_win0", PlayerAction.Ok, "Hothead", 1);
        yield return null;
    
        Set("Hothead_win1", PlayerAction.Ok, "Hothead", 1);
        yield return null;

        Set("Hothead_win2", PlayerAction.Ok, "DazzlingMan");
        yield return null;

        Set("Hothead_win3", PlayerAction.Ok, "Hothead", 1);
        yield return null;
    
        Set("Hothead_win4", PlayerAction.Ok, "DazzlingMan");
        yield return null;
    
        Set("Hothead_win5", PlayerAction.Ok, "DazzlingMan");
        yield return null;
    
        Set("Hothead_win6", PlayerAction.Ok, "DazzlingMan");
        yield return null;
    
        Set("Hothead_win7", PlayerAction.Ok, "Hothead", 1);
        yield return null;
    
        Set("Hothead_win8", PlayerAction.Ok, "DazzlingMan");
        yield return null;
    
        Set("Hothead_win9", PlayerAction.Ok, "Hothead");
        yield return null;
    
        Set("Hothead_win10", PlayerAction.Ok, "Hothead");
        yield return null;
    
        Set("Hothead_win11", PlayerAction.Ok, "Hothead");
        yield return null;
    
        Set("Hothead_win12", PlayerAction.Ok, "DazzlingMan");
        yield return null;
    
        Set("Hothead_win13", PlayerAction.Ok, "DazzlingMan");
        yield return null;
    
        // This is the only line that asks for a choice; Yes is read after the yield, so it is
        // checked only when the iterator resumes from this line.
        Set("Hothead_win14", PlayerAction.YesNo, "DazzlingMan");
        yield return null;
        
        if(Yes)
        {
            Set("Hothead_win14yes", PlayerAction.Ok, "DazzlingMan");
            yield return null;
        }
        else
        {
            Set("Hothead_win14no", PlayerAction.Ok, "DazzlingMan");
            yield return null;
        }
        
        // These writes run for either answer. ResultHothead 2 switches HotheadIdle to its 16-step
        // cycle, and LegendaryHunkBump and Help_DazzlingMan get fixed values.
        Quest["ResultHothead"] = 2;
        Quest["LegendaryHunkBump"] = 8;
        Quest["Help_DazzlingMan"] = 100;
        
        // Slot 1 gets a talk-only Hothead icon, so no further Hothead battle is offered from it.
        // DazzlingMan in slot 2 offers both talk and battle.
        Room.Current.Character(1, new Room.Icon(ECharacter.Hothead, EAction.Talk, ()=> {Room.Current.Converse("HotheadIdle");}));
        Room.Current.Character(2, new Room.Icon(ECharacter.DazzlingMan, EAction.Talk, ()=> {Room.Current.Converse("DazzlingManIdle");}, EAction.Battle, ()=> {Room.Current.Converse("DazzlingManBattle");}));
        
        Save();
    }
}
