/*
 * After HoveringSheet is beaten, plays a short exchange in which FreezingGhost and the speaker
 * named Self join in. It then records the win and opens the next challenge.
 */
using UnityEngine;
using System.Collections;

public class HoveringSheetWin: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("HoveringSheet_win0", PlayerAction.Ok, "HoveringSheet");
        yield return null;

        Set("HoveringSheet_win1", PlayerAction.Ok, "FreezingGhost");
        yield return null;

        Set("HoveringSheet_win2", PlayerAction.Ok, "FreezingGhost");
        yield return null;

        Set("HoveringSheet_win3", PlayerAction.Ok, "FreezingGhost");
        yield return null;

        Set("HoveringSheet_win4", PlayerAction.Ok, "Self");
        yield return null;

        Set("HoveringSheet_win5", PlayerAction.Ok, "HoveringSheet");
        yield return null;
        
        // LegendaryHauntedHouse goes from 3, set by HoveringSheetIntro, to 4; FreezingGhostWin
        // later sets it to 5.
        Quest["ResultHoveringSheet"] = 2;
        Quest["LegendaryHauntedHouse"] = 4;
        Quest["Help_FreezingGhost"] = 100;
        
        // Slot 0's battle option now leads to HoveringSheetBoosterBattle instead of
        // HoveringSheetBattle. FreezingGhost appears in slot 1 with talk and battle.
        Room.Current.Character(0, new Room.Icon(ECharacter.HoveringSheet, EAction.Talk, ()=> {Room.Current.Converse("HoveringSheetIdle");}, EAction.Battle, ()=> {Room.Current.Converse("HoveringSheetBoosterBattle");}));
        Room.Current.Character(1, new Room.Icon(ECharacter.FreezingGhost, EAction.Talk, ()=> {Room.Current.Converse("FreezingGhostIdle");}, EAction.Battle, ()=> {Room.Current.Converse("FreezingGhostBattle");}));
        
        Save();
    }
}
