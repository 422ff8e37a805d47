/*
 * Runs a set of in-room conversations as coroutines, each a subclass of Conversation whose Proceed
 * shows one line per Set and then yields, so the caller decides when the next line appears. Idle
 * conversations pick their line from a per-character counter in the shared Quest table and advance
 * it, wrapping after 4 or 16 entries depending on quest progress. Battle conversations show an
 * opening line and then call Battle with the class names of the matching Win and Lose
 * conversations. Those outcome conversations write the character's Result value (1 after a loss, 2
 * after a win), count losses and call Save last, and the Win ones also reinstall the room's
 * character icons.
 */
using System.Collections;


/// <summary>
/// Chooses idle chatter by the value of Quest["ResultSalaryman"]: 0 and 1 use a four-line cycle and
/// 2 uses a sixteen-line cycle with extra follow-up lines. Any other value matches no branch, so
/// nothing is shown and the counter stays unchanged.
/// </summary>
public class SalarymanIdle : Conversation
{
    public override IEnumerator Proceed()
    {
        if (Quest["ResultSalaryman"] == 0)
        {
            // The key is built by concatenation, so with Quest["SalarymanIdle"] at 2 the line
            // shown is "Salaryman_idlea2".
            Set("Salaryman_idlea" + Quest["SalarymanIdle"], PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
            yield return null;

            // The counter advances only after the coroutine is resumed past the yield, and it then
            // wraps: 3 becomes 4, which is reset to 0.
            Quest["SalarymanIdle"]++;
            if (Quest["SalarymanIdle"] == 4)
                Quest["SalarymanIdle"] = 0;
        }
        else if (Quest["ResultSalaryman"] == 1)
        {
            // This branch shares the "SalarymanIdle" counter with the other branches.
            // SalarymanLose does not reset it, so the "idleb" cycle resumes at whatever index the
            // earlier cycle reached.
            Set("Salaryman_idleb" + Quest["SalarymanIdle"], PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
            yield return null;

            Quest["SalarymanIdle"]++;
            if (Quest["SalarymanIdle"] == 4)
                Quest["SalarymanIdle"] = 0;
        }
        else if (Quest["ResultSalaryman"] == 2)
        {
            // After a win the cycle has sixteen entries (0 to 15). Indices 5, 11, 12 and 14 pass a
            // number as the last Set argument, and all other indices pass null.
            if (Quest["SalarymanIdle"] == 5)
            {
                Set("Salaryman_idlec" + Quest["SalarymanIdle"], PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, 21);
                yield return null;
            }
            else if (Quest["SalarymanIdle"] == 11)
            {
                Set("Salaryman_idlec" + Quest["SalarymanIdle"], PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, 33);
                yield return null;
            }
            else if (Quest["SalarymanIdle"] == 12)
            {
                Set("Salaryman_idlec" + Quest["SalarymanIdle"], PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, 9);
                yield return null;
            }
            else if (Quest["SalarymanIdle"] == 14)
            {
                Set("Salaryman_idlec" + Quest["SalarymanIdle"], PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, 1);
                yield return null;
            }
            else
            {
                Set("Salaryman_idlec" + Quest["SalarymanIdle"], PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;
            }



            // This second chain runs after the main line of the same visit and adds follow-up
            // lines for indices 0, 6, 7, 10 and 15. Some of them are spoken by other characters,
            // so one visit can show up to nine lines, as index 15 does.
            if (Quest["SalarymanIdle"] == 0)
            {
                Set("Salaryman_idlec0x", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["SalarymanIdle"] == 6)
            {
                Set("Salaryman_idlec6x", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["SalarymanIdle"] == 7)
            {
                Set("Salaryman_idlec7x", PlayerAction.Ok, "FailedExperiment", 0, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["SalarymanIdle"] == 10)
            {
                Set("Salaryman_idlec10x", PlayerAction.Ok, "Scientist", 1, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec10x2", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec10x3", PlayerAction.Ok, "Scientist", 1, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["SalarymanIdle"] == 15)
            {
                Set("Salaryman_idlec15x", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec15x2", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec15x3", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec15x4", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec15x5", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec15x6", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec15x7", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Salaryman_idlec15x8", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;
            }



            // The increment is the same for every index of the sixteen-line cycle, so each visit
            // moves one step on: 15 becomes 16, which wraps to 0.
            Quest["SalarymanIdle"]++;
            if (Quest["SalarymanIdle"] == 16)
                Quest["SalarymanIdle"] = 0;
        }
    }
}
/// <summary>
/// Runs when the Salaryman battle is lost. It shows two lines and then records the loss in quest
/// state.
/// </summary>
public class SalarymanLose : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("Salaryman_lose0", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("Salaryman_lose1", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
        yield return null;



        // A value of 1 switches SalarymanIdle to its "idleb" cycle.
        Quest["ResultSalaryman"] = 1;

        // The loss count goes up on every loss, while the result flag is simply overwritten with
        // 1.
        ++Quest["LossesSalaryman"];

        // Save is called only after both quest writes, so it sees the updated result and loss
        // count.
        Save();
    }
}
/// <summary>
/// Runs when the Salaryman battle is won. It plays a scene with three speakers, asks one yes/no
/// question, then moves the science-lab quest values forward and rebuilds all three character
/// icons.
/// </summary>
public class SalarymanWin : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("Salaryman_win0", PlayerAction.Ok, "Salaryman", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("Salaryman_win1", PlayerAction.Ok, "Salaryman", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("Salaryman_win2", PlayerAction.Ok, "Scientist", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("Salaryman_win3", PlayerAction.Ok, "Salaryman", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("Salaryman_win4", PlayerAction.Ok, "Scientist", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("Salaryman_win5", PlayerAction.Ok, "FailedExperiment", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("Salaryman_win6", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("Salaryman_win7", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
        yield return null;

        // The Yes and No flags are read only after the coroutine resumes from this yield, so the
        // player's answer to this prompt is what the branch below tests.
        Set("Salaryman_win8", PlayerAction.YesNo, "Scientist", 0, 100, TextAction.Clear, null);
        yield return null;

        // If neither flag is set, both reply lines are skipped and the code goes straight to the
        // quest updates.
        if (Yes)
        {
            Set("Salaryman_win9yes", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
            yield return null;
        }
        else if (No)
        {
            Set("Salaryman_win9no", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
            yield return null;
        }



        // A value of 2 selects SalarymanIdle's sixteen-line cycle.
        Quest["ResultSalaryman"] = 2;

        // ScientistWin later overwrites this value with 5.
        Quest["LegendaryScienceLab"] = 3;



        Quest["Help_FailedExperiment"] = 100;

        Quest["Help_Scientist"] = 100;



        // Slots 0 to 2 are replaced in turn. Each icon pairs two actions with callbacks that start
        // a conversation by its name string, and these strings match class names such as
        // SalarymanIdle. The Salaryman's second action now opens "SalarymanCombineShop".
        Room.Current.Character(0, new Room.Icon(ECharacter.Salaryman, EAction.Talk, () => { Room.Current.Converse("SalarymanIdle"); }, EAction.Alchemy, () => { Room.Current.Converse("SalarymanCombineShop"); }, Room.Icon.EHighlight.None));

        Room.Current.Character(1, new Room.Icon(ECharacter.FailedExperiment, EAction.Talk, () => { Room.Current.Converse("FailedExperimentIdle"); }, EAction.Battle, () => { Room.Current.Converse("FailedExperimentBattle"); }, Room.Icon.EHighlight.None));

        // The Scientist gets EAction.Null with a null callback, so only the talk action is wired
        // to a conversation.
        Room.Current.Character(2, new Room.Icon(ECharacter.Scientist, EAction.Talk, () => { Room.Current.Converse("ScientistIdle"); }, EAction.Null, null, Room.Icon.EHighlight.None));



        Save();
    }
}
/// <summary>
/// Starts the Scientist fight, with a different opening line on the first attempt than on later
/// ones.
/// </summary>
public class ScientistBattle : Conversation
{
    public override IEnumerator Proceed()
    {
        // ScientistLose and ScientistWin both set ResultScientist to a non-zero value, so any
        // earlier result leads to the "battlesecond" line.
        if (Quest["ResultScientist"] == 0)
        {
            Set("Scientist_battlefirst0", PlayerAction.Freeze, "Scientist", 0, 100, TextAction.Clear, null);
            yield return null;
        }
        else
        {
            Set("Scientist_battlesecond0", PlayerAction.Freeze, "Scientist", 0, 100, TextAction.Clear, null);
            yield return null;
        }



        // Battle is called only after the coroutine is resumed past the opening line. The two
        // strings name the ScientistWin and ScientistLose conversations defined here.
        Battle("ScientistBattle", EBooster.HighExplosive, 15, "ScientistWin", "ScientistLose", 2);
    }
}
/// <summary>
/// Gated first on another character's outcome: while Quest["ResultFailedExperiment"] is below 2,
/// the Scientist cycles the "idlea" lines whatever his own result is. After that the lines depend
/// on Quest["ResultScientist"].
/// </summary>
public class ScientistIdle : Conversation
{
    public override IEnumerator Proceed()
    {
        // Every line in this four-line cycle passes the same number as the last Set argument,
        // unlike the other branches.
        if (Quest["ResultFailedExperiment"] < 2)
        {
            Set("Scientist_idlea" + Quest["ScientistIdle"], PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, 15);
            yield return null;

            Quest["ScientistIdle"]++;
            if (Quest["ScientistIdle"] == 4)
                Quest["ScientistIdle"] = 0;
        }
        else if (Quest["ResultScientist"] == 0)
        {
            Set("Scientist_idleb" + Quest["ScientistIdle"], PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
            yield return null;

            Quest["ScientistIdle"]++;
            if (Quest["ScientistIdle"] == 4)
                Quest["ScientistIdle"] = 0;
        }
        else if (Quest["ResultScientist"] == 1)
        {
            Set("Scientist_idlec" + Quest["ScientistIdle"], PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
            yield return null;

            Quest["ScientistIdle"]++;
            if (Quest["ScientistIdle"] == 4)
                Quest["ScientistIdle"] = 0;
        }
        else
        {
            // In the sixteen-line cycle, indices 4, 5 and 7 pass a number as the last argument,
            // and the rest pass null.
            if (Quest["ScientistIdle"] == 4)
            {
                Set("Scientist_idled" + Quest["ScientistIdle"], PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, 8);
                yield return null;
            }
            else if (Quest["ScientistIdle"] == 5)
            {
                Set("Scientist_idled" + Quest["ScientistIdle"], PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, 6);
                yield return null;
            }
            else if (Quest["ScientistIdle"] == 7)
            {
                Set("Scientist_idled" + Quest["ScientistIdle"], PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, 12);
                yield return null;
            }
            else
            {
                Set("Scientist_idled" + Quest["ScientistIdle"], PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
                yield return null;
            }



            // Follow-up lines are added only at indices 6, 10 and 14, and each comes from a
            // speaker other than the Scientist, the Scientist himself, or FailedExperiment.
            if (Quest["ScientistIdle"] == 6)
            {
                Set("Scientist_idled6x", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["ScientistIdle"] == 10)
            {
                Set("Scientist_idled10x", PlayerAction.Ok, "Salaryman", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("Scientist_idled10x2", PlayerAction.Ok, "Scientist", 1, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["ScientistIdle"] == 14)
            {
                Set("Scientist_idled14x", PlayerAction.Ok, "FailedExperiment", 1, 100, TextAction.Clear, null);
                yield return null;
            }



            // The counter wraps from 16 to 0, so index 15 is followed by index 0 on the next
            // visit.
            Quest["ScientistIdle"]++;
            if (Quest["ScientistIdle"] == 16)
                Quest["ScientistIdle"] = 0;
        }
    }
}
/// <summary>
/// Runs when the Scientist battle is lost. It sets ResultScientist to 1, which moves ScientistIdle
/// to its "idlec" lines and makes ScientistBattle use its "second" opener.
/// </summary>
public class ScientistLose : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("Scientist_lose0", PlayerAction.Ok, "Scientist", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("Scientist_lose1", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
        yield return null;



        Quest["ResultScientist"] = 1;

        ++Quest["LossesScientist"];

        Save();
    }
}
/// <summary>
/// Runs when the Scientist battle is won. It writes the final science-lab quest values, restores
/// the Scientist's talk-only icon, sets up the room arrows and saves.
/// </summary>
public class ScientistWin : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("Scientist_win0", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("Scientist_win1", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("Scientist_win2", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("Scientist_win3", PlayerAction.Ok, "Scientist", 0, 100, TextAction.Clear, 31);
        yield return null;



        Quest["ResultScientist"] = 2;

        // This overwrites the 3 written by SalarymanWin.
        Quest["LegendaryScienceLab"] = 5;

        Quest["UnlockScienceLab2"] = 100;



        // This is the same talk-only Scientist icon that SalarymanWin installs in slot 2.
        Room.Current.Character(2, new Room.Icon(ECharacter.Scientist, EAction.Talk, () => { Room.Current.Converse("ScientistIdle"); }, EAction.Null, null, Room.Icon.EHighlight.None));

        // The `as` cast gives null when the current room is not a ScienceLab, and reading Proceed
        // on null throws. This conversation must therefore run while a ScienceLab is the current
        // room.
        Room.Current.Arrows((Room.Current as ScienceLab).Proceed, null, true, false);



        // Save runs after the quest writes and the room changes above.
        Save();
    }
}
/// <summary>
/// Starts the first Bruiser fight. TheBruiserWin later points the Bruiser's battle icon at
/// TheBruiserBoosterBattle instead of this one.
/// </summary>
public class TheBruiserBattle : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("TheBruiser_battle0", PlayerAction.Freeze, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;



        // The strings route the outcome to TheBruiserWin or TheBruiserLose.
        Battle("TheBruiserBattle", EBooster.Bizarre, 20, "TheBruiserWin", "TheBruiserLose", 2);
    }
}
/// <summary>
/// Asks a yes/no question first. Only a Yes starts a fight, which uses the same "TheBruiserBattle"
/// battle name as TheBruiserBattle but passes a different booster and number and sends the outcome
/// to the Booster Win and Lose conversations.
/// </summary>
public class TheBruiserBoosterBattle : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("TheBruiser_boosterbattle0", PlayerAction.YesNo, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;

        // After the resume the Yes and No flags hold the answer. If neither is set, the
        // conversation ends with no further line and no battle.
        if (Yes)
        {
            Set("TheBruiser_boosteryes0", PlayerAction.Freeze, "TheBruiser", 0, 100, TextAction.Clear, null);
            yield return null;



            Battle("TheBruiserBattle", EBooster.HighExplosive, 10, "TheBruiserBoosterWin", "TheBruiserBoosterLose", 2);
        }
        else if (No)
        {
            Set("TheBruiser_boosterno0", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
            yield return null;
        }
    }
}
/// <summary>
/// Records a loss in the booster fight. It writes the same ResultTheBruiser flag as TheBruiserLose
/// but increments its own separate loss counter.
/// </summary>
public class TheBruiserBoosterLose : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("TheBruiser_boosterlose0", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;



        Quest["ResultTheBruiser"] = 1;

        ++Quest["LossesTheBruiserBooster"];

        Save();
    }
}
/// <summary>
/// Records a booster-fight win by setting ResultTheBruiser to 2. Unlike the other win conversations
/// shown, it changes no icons and writes no other quest value.
/// </summary>
public class TheBruiserBoosterWin : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("TheBruiser_boosterwin0", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;



        Quest["ResultTheBruiser"] = 2;

        Save();
    }
}
/// <summary>
/// Gated on Quest["IntermissionDarkAlley"]: at 3 or below the Bruiser cycles four "idlea" lines,
/// and above 3 he uses a sixteen-line "idlec" cycle with follow-ups. TheBruiserWin sets the value
/// to 4, which switches to the second set.
/// </summary>
public class TheBruiserIdle : Conversation
{
    public override IEnumerator Proceed()
    {
        if (Quest["IntermissionDarkAlley"] <= 3)
        {
            // Only index 3 passes a number (0) as the last Set argument in this short cycle, and
            // the others pass null.
            if (Quest["TheBruiserIdle"] == 3)
            {
                Set("TheBruiser_idlea" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 0);
                yield return null;
            }
            else
            {
                Set("TheBruiser_idlea" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
                yield return null;
            }



            // The counter wraps from 4 back to 0, so the four lines repeat in order.
            Quest["TheBruiserIdle"]++;
            if (Quest["TheBruiserIdle"] == 4)
                Quest["TheBruiserIdle"] = 0;
        }
        else
        {
            // Indices 1, 3, 6, 9, 12 and 14 each pass their own number as the last Set argument,
            // and the other indices pass null.
            if (Quest["TheBruiserIdle"] == 1)
            {
                Set("TheBruiser_idlec" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 0);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 3)
            {
                Set("TheBruiser_idlec" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 19);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 6)
            {
                Set("TheBruiser_idlec" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 5);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 9)
            {
                Set("TheBruiser_idlec" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 3);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 12)
            {
                Set("TheBruiser_idlec" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 33);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 14)
            {
                Set("TheBruiser_idlec" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 9);
                yield return null;
            }
            else
            {
                Set("TheBruiser_idlec" + Quest["TheBruiserIdle"], PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
                yield return null;
            }



            // Follow-up lines come after the main line for indices 2, 3, 5, 9, 10, 11, 12 and 15.
            // Index 3 therefore both passes a number on its main line and adds a follow-up, and
            // index 15 adds four alternating lines.
            if (Quest["TheBruiserIdle"] == 2)
            {
                Set("TheBruiser_idlec2x", PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 3)
            {
                Set("TheBruiser_idlec3x", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, 35);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 5)
            {
                Set("TheBruiser_idlec5x", PlayerAction.Ok, "TheKid", 1, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 9)
            {
                Set("TheBruiser_idlec9x", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 10)
            {
                Set("TheBruiser_idlec10x", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 11)
            {
                Set("TheBruiser_idlec11x", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 12)
            {
                Set("TheBruiser_idlec12x", PlayerAction.Ok, "GangLeader", 1, 100, TextAction.Clear, null);
                yield return null;
            }
            else if (Quest["TheBruiserIdle"] == 15)
            {
                Set("TheBruiser_idlec15x", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("TheBruiser_idlec15x2", PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("TheBruiser_idlec15x3", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
                yield return null;

                Set("TheBruiser_idlec15x4", PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, null);
                yield return null;
            }



            // The counter wraps from 16 to 0, so the follow-up block for 15 plays just before the
            // cycle restarts.
            Quest["TheBruiserIdle"]++;
            if (Quest["TheBruiserIdle"] == 16)
                Quest["TheBruiserIdle"] = 0;
        }
    }
}
/// <summary>
/// Records a loss in the first Bruiser fight by setting ResultTheBruiser to 1 and counting it in
/// LossesTheBruiser, separately from the booster-fight losses.
/// </summary>
public class TheBruiserLose : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("TheBruiser_lose0", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_lose1", PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_lose2", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_lose3", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;



        Quest["ResultTheBruiser"] = 1;

        ++Quest["LossesTheBruiser"];

        Save();
    }
}
/// <summary>
/// Runs when the first Bruiser fight is won. It plays a three-speaker scene, moves the dark-alley
/// quest on, rebuilds the three icons, starts the next fight and saves.
/// </summary>
public class TheBruiserWin : Conversation
{
    public override IEnumerator Proceed()
    {
        Set("TheBruiser_win0", PlayerAction.Ok, "TheBruiser", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win1", PlayerAction.Ok, "GangLeader", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win2", PlayerAction.Ok, "TheKid", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win3", PlayerAction.Ok, "GangLeader", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win4", PlayerAction.Ok, "TheKid", 1, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win5", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win6", PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win7", PlayerAction.Ok, "GangLeader", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win8", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win9", PlayerAction.Ok, "TheBruiser", 0, 100, TextAction.Clear, null);
        yield return null;

        Set("TheBruiser_win10", PlayerAction.Freeze, "GangLeader", 1, 100, TextAction.Clear, null);
        yield return null;



        Quest["ResultTheBruiser"] = 2;

        // A value of 4 is above the threshold of 3 in TheBruiserIdle, so the Bruiser switches to
        // his "idlec" cycle.
        Quest["IntermissionDarkAlley"] = 4;



        Room.Current.Character(0, new Room.Icon(ECharacter.GangLeader, EAction.Talk, () => { Room.Current.Converse("GangLeaderIdle"); }, EAction.Battle, () => { Room.Current.Converse("GangLeaderBattle"); }, Room.Icon.EHighlight.None));

        // The Bruiser's battle action now opens TheBruiserBoosterBattle, so a rematch goes through
        // its yes/no prompt.
        Room.Current.Character(1, new Room.Icon(ECharacter.TheBruiser, EAction.Talk, () => { Room.Current.Converse("TheBruiserIdle"); }, EAction.Battle, () => { Room.Current.Converse("TheBruiserBoosterBattle"); }, Room.Icon.EHighlight.None));

        // TheKid gets a talk action only, with EAction.Null and a null callback for the second
        // action.
        Room.Current.Character(2, new Room.Icon(ECharacter.TheKid, EAction.Talk, () => { Room.Current.Converse("TheKidIdle"); }, EAction.Null, null, Room.Icon.EHighlight.None));



        // Battle is called after the quest values and icons are in place. The strings route its
        // outcome to GangLeaderWin or GangLeaderLose, and Save follows the call.
        Battle("GangLeaderBattle", EBooster.Bizarre, 20, "GangLeaderWin", "GangLeaderLose", 2);



        Save();
    }
}
/// <summary>
/// Starts TheKid's fight, choosing the "first" or "second" opening line by whether
/// Quest["ResultTheKid"] is still 0.
/// </summary>
public class TheKidBattle : Conversation
{
    public override IEnumerator Proceed()
    {
        if (Quest["ResultTheKid"] == 0)
        {
            Set("TheKid_battlefirst0", PlayerAction.Freeze, "TheKid", 0, 100, TextAction.Clear, null);
            yield return null;
        }
        else
        {
            Set("TheKid_battlesecond0", PlayerAction.Freeze, "TheKid", 0, 100, TextAction.Clear, null);
            yield return null;
        }



        // The win and lose conversations named here are the classes called TheKidWin and
        // TheKidLose.
        Battle("TheKidBattle", EBooster.Martian, 15, "TheKidWin", "TheKidLose", 2);
    }
}
