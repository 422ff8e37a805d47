/*
 * Introduces HoveringSheet with two lines and sets LegendaryHauntedHouse to 3 and
 * Help_HoveringSheet to 100. It then puts HoveringSheet in slot 0, with talk leading to
 * HoveringSheetIdle and battle to HoveringSheetBattle.
 */
using UnityEngine;
using System.Collections;

public class HoveringSheetIntro: Conversation
{
    override public IEnumerator Proceed()
    {
        Set("HoveringSheet_intro0", PlayerAction.Ok, "HoveringSheet", 1);
        yield return null;
        
        Set("HoveringSheet_intro1", PlayerAction.Ok, "HoveringSheet");
        yield return null;
        
        Quest["LegendaryHauntedHouse"] = 3;
        Quest["Help_HoveringSheet"] = 100;
        
        Room.Current.Character(0, new Room.Icon(ECharacter.HoveringSheet, EAction.Talk, ()=>{ Room.Current.Converse("HoveringSheetIdle"); }, EAction.Battle, ()=>{ Room.Current.Converse("HoveringSheetBattle"); }));
    }
}
