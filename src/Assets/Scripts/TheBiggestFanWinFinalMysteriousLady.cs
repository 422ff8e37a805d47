/*
 * Scripts a chain of stadium story scenes as Conversation subclasses. Each Proceed coroutine shows
 * its lines one Set call at a time and yields after each, so the next Set runs only when the
 * caller resumes it. After the lines, most scenes reassign the room's character slots to icons
 * whose stored delegates open further conversations by name. They then write Quest progress values
 * and either call Save or hand over to Battle with two follow-up conversation names.
 * LegendaryBattleStadium advances through 3, 4, 5, 6 and finally 100 across the scenes, and
 * several scenes branch on Quest values written by earlier ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays a sixteen-line exchange, then puts GreenCrystal in slot 1 with talk and battle actions and
/// HipSkater in slot 2 with talk only. It finishes by recording stage 3 in Quest and saving.
/// </summary>
public class TheBiggestFanWinb : Conversation
{
        public
        override IEnumerator Proceed()
        {
                // Each Set takes a key string, a PlayerAction and a name string, among other
                // arguments. The yield after it suspends the coroutine, so keys winb0 to winb15
                // appear strictly in order and nothing below runs until the last one is resumed.
                Set("TheBiggestFan_winb0", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb1", Conversation.PlayerAction.Ok, "Intern", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb2", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb3", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb4", Conversation.PlayerAction.Ok, "GreenCrystal", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb5", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb6", Conversation.PlayerAction.Ok, "HipSkater", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // The LittleDude lines pass 1 as the fourth argument, where the other names pass
                // 0; winb15 is the exception and passes 0 for LittleDude.
                Set("TheBiggestFan_winb7", Conversation.PlayerAction.Ok, "LittleDude", 1, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb8", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb9", Conversation.PlayerAction.Ok, "LittleDude", 1, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb10", Conversation.PlayerAction.Ok, "LittleDude", 1, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb11", Conversation.PlayerAction.Ok, "LittleDude", 1, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb12", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb13", Conversation.PlayerAction.Ok, "LittleDude", 1, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb14", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winb15", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // The two delegates are stored in the icon and are not run here. When invoked, the
                // one paired with EAction.Talk opens GreenCrystalIdle and the one paired with
                // EAction.Battle opens TheBiggestFanBattlec, both through Room.Current.Converse.
                Room.Current.Character(1, new Room.Icon(ECharacter.GreenCrystal, EAction.Talk,
                                                        delegate()
                                                        {
                                                                Room.Current.Converse("GreenCrystalIdle");
                                                        }
                                                        , EAction.Battle,
                                                        delegate()
                                                        {
                                                                Room.Current.Converse("TheBiggestFanBattlec");
                                                        }
                                                        , Room.Icon.EHighlight.None));
                // HipSkater gets only the EAction.Talk delegate; the second action is EAction.Null
                // with no delegate.
                Room.Current.Character(2, new Room.Icon(ECharacter.HipSkater, EAction.Talk,
                                                        delegate()
                                                        {
                                                                Room.Current.Converse("HipSkaterIdle3");
                                                        }
                                                        , EAction.Null, null, Room.Icon.EHighlight.None));
                // These Quest writes come after every line and icon change, and Save is called
                // only once all of them are done. Both location values become 1,
                // LegendaryBattleStadium becomes 3 and ResultBattleStadium is cleared to 0.
                Quest["ResultClerk"] = 2;
                Quest["GreenCrystalLocation"] = 1;
                Quest["HipSkaterLocation"] = 1;
                Quest["LegendaryBattleStadium"] = 3;
                Quest["ResultBattleStadium"] = 0;
                Save();
        }
}
/// <summary>
/// Shows three lines, the last with PlayerAction.Freeze, then sets ResultGreenCrystal to 2 and
/// calls Battle. This scene makes no slot change and no Save call.
/// </summary>
public class TheBiggestFanWinc : Conversation
{
        public
        override IEnumerator Proceed()
        {
                Set("TheBiggestFan_winc0", Conversation.PlayerAction.Ok, "GreenCrystal", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winc1", Conversation.PlayerAction.Ok, "GreenCrystal", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_winc2", Conversation.PlayerAction.Freeze, "HipSkater", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Quest["ResultGreenCrystal"] = 2;
                // ResultGreenCrystal is written before this call, so it is already set when Battle
                // runs. The two strings after the number 20 are conversation names, and the first
                // of them, TheBiggestFanWind, is the class defined next.
                Battle("HipSkaterBattle", EBooster.Bizarre, 20, "TheBiggestFanWind", "TheBiggestFanLosed", 2);
        }
}
/// <summary>
/// Named in TheBiggestFanWinc's Battle call. Shows seven lines, moves LittleDude into slot 1 and
/// clears slot 2. It then advances LegendaryBattleStadium to 4 and sets the rivals' home entries
/// before saving.
/// </summary>
public class TheBiggestFanWind : Conversation
{
        public
        override IEnumerator Proceed()
        {
                Set("TheBiggestFan_wind0", Conversation.PlayerAction.Ok, "HipSkater", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wind1", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wind2", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wind3", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // This is the only Set in the document whose last argument is 17 instead of null.
                Set("TheBiggestFan_wind4", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, 17);
                        yield return null;
                Set("TheBiggestFan_wind5", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wind6", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // Slot 1 now holds LittleDude, which replaces the GreenCrystal icon placed by
                // TheBiggestFanWinb; its battle delegate opens TheBiggestFanBattlee.
                Room.Current.Character(1, new Room.Icon(ECharacter.LittleDude, EAction.Talk,
                                                        delegate()
                                                        {
                                                                Room.Current.Converse("LittleDudeBattleStadiumIdle");
                                                        }
                                                        , EAction.Battle,
                                                        delegate()
                                                        {
                                                                Room.Current.Converse("TheBiggestFanBattlee");
                                                        }
                                                        , Room.Icon.EHighlight.None));
                // Passing null empties slot 2, which removes the HipSkater icon that
                // TheBiggestFanWinb put there.
                Room.Current.Character(2, null);
                Quest["ResultHipSkater"] = 2;
                // Both location values return to 0, undoing the 1 that TheBiggestFanWinb wrote.
                Quest["GreenCrystalLocation"] = 0;
                Quest["HipSkaterLocation"] = 0;
                // LegendaryBattleStadium moves from the 3 written by TheBiggestFanWinb to 4, and
                // ResultBattleStadium is cleared to 0 again, as at each earlier stage.
                Quest["LegendaryBattleStadium"] = 4;
                Quest["ResultBattleStadium"] = 0;
                Quest["ResultLittleDude"] = 0;
                Quest["UnlockRivalsHome"] = 100;
                Quest["Help_RivalsHome"] = 100;
                Save();
        }
}
/// <summary>
/// Shows nineteen lines that end in a yes/no question and answers it with one of two lines. It then
/// puts TheBiggestFan in slot 0 with talk and battle actions, empties slots 1 to 3 and advances
/// LegendaryBattleStadium to 5.
/// </summary>
public class TheBiggestFanWine : Conversation
{
        public
        override IEnumerator Proceed()
        {
                Set("TheBiggestFan_wine0", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine1", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine2", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine3", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine4", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine5", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine6", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine7", Conversation.PlayerAction.Ok, "ExcitableStudent", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // ExcitableStudent passes 1 as the fourth argument only on wine8; wine7 and wine10
                // pass 0.
                Set("TheBiggestFan_wine8", Conversation.PlayerAction.Ok, "ExcitableStudent", 1, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine9", Conversation.PlayerAction.Ok, "LittleDude", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine10", Conversation.PlayerAction.Ok, "ExcitableStudent", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine11", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine12", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine13", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine14", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine15", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine16", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("TheBiggestFan_wine17", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // This is the only Set in this class with PlayerAction.YesNo, and the Yes and No
                // tests below come right after its yield.
                Set("TheBiggestFan_wine18", Conversation.PlayerAction.YesNo, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // Yes is tested first, so if both flags were true only the yes line would show. If
                // neither is true, no answer line is shown and the code goes straight on to the
                // slot changes.
                if (Yes)
                {
                        Set("TheBiggestFan_wine19yes", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                }
                else
                if (No)
                {
                        Set("TheBiggestFan_wine19no", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                }
                // Slot 0 gets TheBiggestFan, and its battle delegate opens TheBiggestFanBattlef.
                Room.Current.Character(0, new Room.Icon(ECharacter.TheBiggestFan, EAction.Talk,
                                                        delegate()
                                                        {
                                                                Room.Current.Converse("TheBiggestFanIdle");
                                                        }
                                                        , EAction.Battle,
                                                        delegate()
                                                        {
                                                                Room.Current.Converse("TheBiggestFanBattlef");
                                                        }
                                                        , Room.Icon.EHighlight.None));
                // Slots 1 to 3 are all cleared, which removes the LittleDude icon that
                // TheBiggestFanWind placed in slot 1.
                Room.Current.Character(1, null);
                Room.Current.Character(2, null);
                Room.Current.Character(3, null);
                // ResultLittleDude goes from the 0 written in TheBiggestFanWind to 2, and the
                // stage goes to 5; TheBiggestFanWinf later writes 6.
                Quest["ResultLittleDude"] = 2;
                Quest["LegendaryBattleStadium"] = 5;
                Quest["ResultBattleStadium"] = 0;
                Save();
        }
}
/// <summary>
/// Picks one of two short sets of lines by ResultTheBiggestFan and records TournamentPlacing to
/// match. It then calls Legendary(7) and sets stage 6. Unlike the scenes above, it neither calls
/// Save nor changes any character slot.
/// </summary>
public class TheBiggestFanWinf : Conversation
{
        public
        override IEnumerator Proceed()
        {
                // Only the exact value 1 takes this branch, giving the winsecond keys and placing
                // 2. A value of 0, 2 or anything else goes to the winfirst branch and placing 1.
                if (Quest["ResultTheBiggestFan"] == 1)
                {
                        Set("TheBiggestFan_winsecondf0", Conversation.PlayerAction.Ok, "TheBiggestFan", 1, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        // Both branches end with a Freeze line before Legendary is called. The
                        // lines just before each Battle call in this document also use Freeze.
                        Set("TheBiggestFan_winsecondf1", Conversation.PlayerAction.Freeze, "TheBiggestFan", 1, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        // TournamentPlacing is written only after the branch's last yield is
                        // resumed, so the write waits until every line of the branch has been
                        // shown.
                        Quest["TournamentPlacing"] = 2;
                }
                else
                {
                        Set("TheBiggestFan_winfirstf0", Conversation.PlayerAction.Ok, "TheBiggestFan", 1, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("TheBiggestFan_winfirstf1", Conversation.PlayerAction.Ok, "TheBiggestFan", 1, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("TheBiggestFan_winfirstf2", Conversation.PlayerAction.Freeze, "TheBiggestFan", 1, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Quest["TournamentPlacing"] = 1;
                }
                // Legendary runs after the branch, so TournamentPlacing is already 1 or 2 when it
                // is called.
                Legendary(7);
                // Stage 6 and a cleared ResultBattleStadium are written here with no Save call in
                // this method.
                Quest["LegendaryBattleStadium"] = 6;
                Quest["ResultBattleStadium"] = 0;
        }
}
/// <summary>
/// Plays the closing lines for the ResultTheBiggestFan branch, with inner variants chosen by
/// LegendaryTurnipCorp and EverLostBattleStadium. It then leaves TheBiggestFan in slot 0 with talk
/// only, empties the other slots and marks the stadium finished. If LegendaryTurnipCorp is also
/// 100, it sets Final to 1 before saving.
/// </summary>
public class TheBiggestFanWinf2 : Conversation
{
        public
        override IEnumerator Proceed()
        {
                // TheBiggestFanWinf does not write ResultTheBiggestFan, so with no other write in
                // between, this test takes the same branch that TheBiggestFanWinf took.
                // ResultTheBiggestFan becomes 2 only after both branches.
                if (Quest["ResultTheBiggestFan"] == 1)
                {
                        Set("TheBiggestFan_winsecondf10", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("TheBiggestFan_winsecondf11", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("TheBiggestFan_winsecondf12", Conversation.PlayerAction.Ok, "MysteriousTurnip", 1, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        // Here a LegendaryTurnipCorp of 100 selects the key with the x suffix. The
                        // later LegendaryTurnipCorp check pairs 100 with the unsuffixed key, so
                        // the suffix does not carry the same meaning in both places.
                        if (Quest["LegendaryTurnipCorp"] == 100)
                        {
                                Set("TheBiggestFan_winsecondf13x", Conversation.PlayerAction.Ok, "MysteriousTurnip", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        else
                        {
                                Set("TheBiggestFan_winsecondf13", Conversation.PlayerAction.Ok, "MysteriousTurnip", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        Set("TheBiggestFan_winsecondf14", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        // A value of 0 selects the plain key, and any other value selects the x
                        // key. MysteriousLadyBattle instead tests this flag against 1, so a value
                        // of 2 gives the x key here but the 3b line there.
                        if (Quest["EverLostBattleStadium"] == 0)
                        {
                                Set("TheBiggestFan_winsecondf15", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        else
                        {
                                Set("TheBiggestFan_winsecondf15x", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        if (Quest["LegendaryTurnipCorp"] == 100)
                        {
                                Set("TheBiggestFan_winsecondf16", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        else
                        {
                                Set("TheBiggestFan_winsecondf16x", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        Set("TheBiggestFan_winsecondf17", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                }
                else
                {
                        // The winfirst branch mirrors the winsecond one up to key 15. It then adds
                        // keys winfirstf16 to winfirstf18 and ends with its own
                        // LegendaryTurnipCorp choice between 19 and 19x before the final line.
                        Set("TheBiggestFan_winfirstf10", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("TheBiggestFan_winfirstf11", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("TheBiggestFan_winfirstf12", Conversation.PlayerAction.Ok, "MysteriousTurnip", 1, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        if (Quest["LegendaryTurnipCorp"] == 100)
                        {
                                Set("TheBiggestFan_winfirstf13x", Conversation.PlayerAction.Ok, "MysteriousTurnip", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        else
                        {
                                Set("TheBiggestFan_winfirstf13", Conversation.PlayerAction.Ok, "MysteriousTurnip", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        Set("TheBiggestFan_winfirstf14", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        if (Quest["EverLostBattleStadium"] == 0)
                        {
                                Set("TheBiggestFan_winfirstf15", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        else
                        {
                                Set("TheBiggestFan_winfirstf15x", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        Set("TheBiggestFan_winfirstf16", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("TheBiggestFan_winfirstf17", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("TheBiggestFan_winfirstf18", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        if (Quest["LegendaryTurnipCorp"] == 100)
                        {
                                Set("TheBiggestFan_winfirstf19", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        else
                        {
                                Set("TheBiggestFan_winfirstf19x", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        Set("TheBiggestFan_winfirstf20", Conversation.PlayerAction.Ok, "TheBiggestFan", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                }
                // This replaces the icon that TheBiggestFanWine put in slot 0, which also carried
                // a battle delegate opening TheBiggestFanBattlef. The new icon pairs EAction.Talk
                // with TheBiggestFanIdle and uses EAction.Null for its second action.
                Room.Current.Character(0, new Room.Icon(ECharacter.TheBiggestFan, EAction.Talk,
                                                        delegate()
                                                        {
                                                                Room.Current.Converse("TheBiggestFanIdle");
                                                        }
                                                        , EAction.Null, null, Room.Icon.EHighlight.None));
                Room.Current.Character(1, null);
                Room.Current.Character(2, null);
                Room.Current.Character(3, null);
                // LegendaryBattleStadium becomes 100 here, following the 6 written by
                // TheBiggestFanWinf.
                Quest["LegendaryBattleStadium"] = 100;
                Quest["ResultTheBiggestFan"] = 2;
                // This flag goes to Profile.Variables, which is a separate store from Quest.
                Profile.Variables["UnlockedBoard6"] = 100;
                Quest["VisitedBattleStadium"] = 100;
                // LegendaryBattleStadium was set to 100 just above, so this condition depends only
                // on LegendaryTurnipCorp. If it is 100, VisitedTheBigChest is reset to 0 and Final
                // becomes 1; otherwise both keep their current values.
                if (Quest["LegendaryTurnipCorp"] == 100 && Quest["LegendaryBattleStadium"] == 100)
                {
                        Quest["VisitedTheBigChest"] = 0;
                        Quest["Final"] = 1;
                }
                // Save is called after every write in this method, including the ones inside the
                // Final check.
                Save();
        }
}
/// <summary>
/// Shows two lines and moves Final to 2, following the 1 that TheBiggestFanWinf2 writes. This scene
/// calls no Save.
/// </summary>
public class Final1 : Conversation
{
        public
        override IEnumerator Proceed()
        {
                Set("Final_intro0", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_intro1", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // The write comes after the second yield, so if the coroutine is not resumed past
                // that point, Final keeps its previous value.
                Quest["Final"] = 2;
        }
}
/// <summary>
/// Plays a seventeen-line exchange between MysteriousLady and TheCardKing that ends in a yes/no
/// question, then shows one of two Freeze answer lines. It finishes by setting Help_TheCardKing to
/// 100 and starting a battle.
/// </summary>
public class Final2 : Conversation
{
        public
        override IEnumerator Proceed()
        {
                Set("Final_a0", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a1", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a2", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a3", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a4", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a5", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a6", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a7", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a8", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a9", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a10", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a11", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a12", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a13", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a14", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a15", Conversation.PlayerAction.Ok, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                Set("Final_a16", Conversation.PlayerAction.YesNo, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                        yield return null;
                // As in TheBiggestFanWine, Yes is checked before No, and if neither is set, no
                // answer line is shown. Battle is called either way.
                if (Yes)
                {
                        Set("Final_a17yes", Conversation.PlayerAction.Freeze, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                }
                else
                if (No)
                {
                        Set("Final_a17no", Conversation.PlayerAction.Freeze, "TheCardKing", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                }
                // This is written before Battle is called, so it is already 100 whichever named
                // conversation follows the battle.
                Quest["Help_TheCardKing"] = 100;
                Battle("TheCardKingBattle", EBooster.Mystery, 200, "TheCardKingWin", "TheCardKingLose", 3);
        }
}
/// <summary>
/// Chooses a long or a short lead-in by ResultMysteriousLady, then starts the same battle on either
/// path. MysteriousLadyLose sets that value to 1, which switches later visits to the short lead-in.
/// </summary>
public class MysteriousLadyBattle : Conversation
{
        public
        override IEnumerator Proceed()
        {
                // Only 0 gives the long battlefirst lead-in. After MysteriousLadyLose writes 1,
                // the two battlesecond lines are shown instead.
                if (Quest["ResultMysteriousLady"] == 0)
                {
                        Set("MysteriousLady_battlefirst0", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_battlefirst1", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_battlefirst2", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        // Exactly 1 selects key 3a, and 0 or any other value selects 3b.
                        if (Quest["EverLostBattleStadium"] == 1)
                        {
                                Set("MysteriousLady_battlefirst3a", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        else
                        {
                                Set("MysteriousLady_battlefirst3b", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                        yield return null;
                        }
                        Set("MysteriousLady_battlefirst4", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_battlefirst5", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_battlefirst6", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_battlefirst7", Conversation.PlayerAction.Freeze, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                }
                else
                {
                        Set("MysteriousLady_battlesecond0", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_battlesecond1", Conversation.PlayerAction.Freeze, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                }
                // Both branches reach this call, so every visit ends in a battle with identical
                // arguments.
                Battle("MysteriousLadyBattle", EBooster.Mystery, 200, "MysteriousLadyWin", "MysteriousLadyLose", 3);
        }
}
/// <summary>
/// Shows one idle line per visit from a four-step cycle. Final chooses which set of keys is used,
/// and the position in the cycle is kept in Quest under MysteriousLadyIdle.
/// </summary>
public class MysteriousLadyIdle : Conversation
{
        public
        override IEnumerator Proceed()
        {
                // A Final of 4 or below selects the idlea keys, and anything above 4 selects
                // idleb. Both sets share one counter, so crossing past 4 carries on from the
                // current position rather than starting again at 0.
                if (Quest["Final"] <= 4)
                {
                        // The key is built by appending the counter value, so a counter of 2 gives
                        // MysteriousLady_idlea2.
                        Set("MysteriousLady_idlea" + Quest["MysteriousLadyIdle"], Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        // The counter advances only once the yield above is resumed. If the
                        // coroutine stops at the yield, the same line is shown again on the next
                        // visit.
                        Quest["MysteriousLadyIdle"]++;
                        // The counter runs 0, 1, 2, 3 and then back to 0: after idlea3 it reaches
                        // 4 and is reset here. The reset tests for exactly 4, so a stored value
                        // already above 4 keeps rising.
                        if (Quest["MysteriousLadyIdle"] == 4)
                        {
                                Quest["MysteriousLadyIdle"] = 0;
                        }
                }
                else
                {
                        // Same pattern with the idleb prefix, so a counter of 0 gives
                        // MysteriousLady_idleb0 and the shared counter wraps at 4 in the same way.
                        Set("MysteriousLady_idleb" + Quest["MysteriousLadyIdle"], Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Quest["MysteriousLadyIdle"]++;
                        if (Quest["MysteriousLadyIdle"] == 4)
                        {
                                Quest["MysteriousLadyIdle"] = 0;
                        }
                }
        }
}
/// <summary>
/// Shows either a first-loss or a repeat-loss exchange by ResultMysteriousLady, then marks the
/// result as 1, counts the loss and saves.
/// </summary>
public class MysteriousLadyLose : Conversation
{
        public
        override IEnumerator Proceed()
        {
                // The test reads the value before this method overwrites it. A first call with 0
                // shows the losefirst lines, and every later call sees 1 and shows losesecond,
                // unless something resets the value to 0.
                if (Quest["ResultMysteriousLady"] == 0)
                {
                        Set("MysteriousLady_losefirst0", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_losefirst1", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_losefirst2", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                }
                else
                {
                        Set("MysteriousLady_losesecond0", Conversation.PlayerAction.Ok, "MysteriousLady", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                        Set("MysteriousLady_losesecond1", Conversation.PlayerAction.Ok, "Self", 0, 100, Conversation.TextAction.Clear, null);
                                yield return null;
                }
                // Writing 1 here also switches MysteriousLadyBattle to its short lead-in on later
                // visits.
                Quest["ResultMysteriousLady"] = 1;
                // This count rises by one on every call, whichever branch ran. Starting from 0,
                // the third loss leaves it at 3.
                Quest["LossesMysteriousLady"]++;
                Save();
        }
}
