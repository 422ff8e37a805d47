/*
 * Plays the exchange after beating FreezingGhost, with EvilPuppet and HoveringSheet taking part.
 * It then records the win, reworks the room's character slots and saves.
 */
using UnityEngine;
using System.Collections;

public class FreezingGhostWin: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("FreezingGhost_win0", PlayerAction.Ok, "FreezingGhost", 1);
        yield return null;
    
        Set("FreezingGhost_win1", PlayerAction.Ok, "FreezingGhost");
        yield return null;

        Set("FreezingGhost_win2", PlayerAction.Ok, "EvilPuppet");
        yield return null;

        Set("FreezingGhost_win3", PlayerAction.Ok, "FreezingGhost");
        yield return null;
    
        Set("FreezingGhost_win4", PlayerAction.Ok, "EvilPuppet");
        yield return null;
    
        Set("FreezingGhost_win5", PlayerAction.Ok, "FreezingGhost");
        yield return null;
    
        Set("FreezingGhost_win6", PlayerAction.Ok, "EvilPuppet");
        yield return null;
    
        Set("FreezingGhost_win7", PlayerAction.Ok, "HoveringSheet");
        yield return null;
    
        Set("FreezingGhost_win8", PlayerAction.Ok, "EvilPuppet");
        yield return null;
    
        Set("FreezingGhost_win9", PlayerAction.Ok, "EvilPuppet");
        yield return null;
    
        Set("FreezingGhost_win10", PlayerAction.Ok, "FreezingGhost");
        yield return null;
        
        // Result 2 switches FreezingGhostIdle to its 16-step cycle. LegendaryHauntedHouse moves to
        // 5, after the 3 and 4 written by HoveringSheetIntro and HoveringSheetWin.
        Quest["ResultFreezingGhost"] = 2;
        Quest["LegendaryHauntedHouse"] = 5;
        Quest["Help_EvilPuppet"] = 100;
        
        // Slot 1 gets a talk-only FreezingGhost icon, so the battle option HoveringSheetWin gave
        // it is no longer offered. EvilPuppet appears in slot 2 with talk and battle.
        Room.Current.Character(1, new Room.Icon(ECharacter.FreezingGhost, EAction.Talk, ()=> {Room.Current.Converse("FreezingGhostIdle");}));
        Room.Current.Character(2, new Room.Icon(ECharacter.EvilPuppet, EAction.Talk, ()=> {Room.Current.Converse("EvilPuppetIdle");}, EAction.Battle, ()=> {Room.Current.Converse("EvilPuppetBattle");}));
        
        // Save is called last, after every quest write and slot change above.
        Save();
    }
}
