/*
 * Runs the tutorial as a chain of scripted conversations that share progress through Quest flags.
 * Each Proceed yields after every Set, so one line is shown per step and control returns to the
 * caller until it resumes the coroutine. Tutorial100 starts the Fishbun battle and names
 * TutorialWin and TutorialLose, both of which set Quest["Tutorial"] to 2. Tutorial3 and Tutorial4
 * move it to 3, and Tutorial5 finishes it at 100 and unlocks the cave.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Three lines spoken as "Self"; the first passes 80 where every other Set in this file passes 100.
/// Help_Home is set only after the last line is resumed.
/// </summary>
public class Tutorial1 : Conversation {
public override IEnumerator Proceed () {
	Set ("Tutorial_a1", PlayerAction.Ok, "Self", 0, 80, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a2", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a3", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear);
	yield return null;
	Quest ["Help_Home"] = 100;
}}
public class Tutorial100 : Conversation { //Start the battle
public override IEnumerator Proceed () {
	Set ("Tutorial_a100", PlayerAction.Freeze, "Fishbun", 0, 100, TextAction.Clear);
	yield return null;
	// Passes null where the other Battle calls in these files pass an EBooster value, and 1 as the
	// last argument where they pass 2.
	Battle ("FishbunBattle", null, 10, "TutorialWin", "TutorialLose", 1);
}}
public class Tutorial2 : Conversation {
public override IEnumerator Proceed () {
	Set ("Tutorial_a10", PlayerAction.Ok, "Fishbun", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a11", PlayerAction.Ok, "Fishbun", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a12", PlayerAction.Ok, "Fishbun", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a13", PlayerAction.Freeze, "Fishbun", 0, 100, TextAction.Clear);
	yield return null;
	// These flags are written only after the fourth, frozen Fishbun line is resumed, and Tutorial
	// is called last, after TutorialHelper is already 1.
	Quest ["Help_Fishbun"] = 100;
	Quest ["Help_ExcitableStudent"] = 100;
	Quest ["TutorialHelper"] = 1;
	Tutorial ();
}}
public class Tutorial3 : Conversation {
public override IEnumerator Proceed () {
	Set ("Tutorial_a30", PlayerAction.Ok, "ExcitableStudent", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a31", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a32", PlayerAction.Ok, "Fishbun", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a34", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a35", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear);
	yield return null;
	// The tutorial step, school unlock and VisitedHome are written after the last line, then Save
	// is called.
	Quest ["Tutorial"] = 3;
	Quest ["UnlockSchool"] = 100;
	Quest ["VisitedHome"] = 100;
	Save ();
}}
/// <summary>
/// Same as Tutorial3 except for one extra line, Tutorial_a33 from ExcitableStudent, between a32 and
/// a34; both leave the same Quest values.
/// </summary>
public class Tutorial4 : Conversation {
public override IEnumerator Proceed () {
	Set ("Tutorial_a30", PlayerAction.Ok, "ExcitableStudent", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a31", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a32", PlayerAction.Ok, "Fishbun", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a33", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a34", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a35", PlayerAction.Ok, "Self", 0, 100, TextAction.Clear);
	yield return null;
	Quest ["Tutorial"] = 3;
	Quest ["UnlockSchool"] = 100;
	Quest ["VisitedHome"] = 100;
	Save ();
}}
/// <summary>
/// A sixteen-line exchange, Tutorial_a50 to Tutorial_a65, mostly between LittleDude and Loafer,
/// with one ExcitableStudent line near the end.
/// </summary>
public class Tutorial5 : Conversation {
public override IEnumerator Proceed () {
	Set ("Tutorial_a50", PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a51", PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a52", PlayerAction.Ok, "Loafer", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a53", PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a54", PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a55", PlayerAction.Ok, "LittleDude", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a56", PlayerAction.Ok, "Loafer", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a57", PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a58", PlayerAction.Ok, "LittleDude", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a59", PlayerAction.Ok, "Loafer", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a60", PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a61", PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a62", PlayerAction.Ok, "LittleDude", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a63", PlayerAction.Ok, "Loafer", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a64", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a65", PlayerAction.Ok, "Loafer", 0, 100, TextAction.Clear);
	yield return null;
	// Ends the tutorial at 100, unlocks the cave, sets both Legendary flags to 1, and sets the
	// Loafer, LittleDude, School and TheCave help flags and TutorialMapWobble to 100.
	Quest ["Tutorial"] = 100;
	Quest ["UnlockTheCave"] = 100;
	Quest ["LegendarySchool"] = 1;
	Quest ["LegendaryTheCave"] = 1;
	Quest ["Help_Loafer"] = 100;
	Quest ["Help_LittleDude"] = 100;
	Quest ["Help_School"] = 100;
	Quest ["Help_TheCave"] = 100;
	Quest ["TutorialMapWobble"] = 100;
}}
public class TutorialLose : Conversation {
public override IEnumerator Proceed () {
	// Result, school unlock, tutorial step and helper are written before the first yield, so they
	// are in place as soon as the coroutine first runs, however far the dialogue gets.
	Quest ["ResultFishbun"] = 1;
	Quest ["UnlockSchool"] = 100;
	Quest ["Tutorial"] = 2;
	Quest ["TutorialHelper"] = 2;
	// Differs from TutorialWin by showing a22 instead of a21 and by adding a25 and a26.
	Set ("Tutorial_a20", PlayerAction.Ok, "Fishbun", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a22", PlayerAction.Ok, "Fishbun", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a23", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a24", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a25", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a26", PlayerAction.Ok, "ExcitableStudent", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a27", PlayerAction.YesNo, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	// Both answers end on a frozen line; the choice only changes which line is shown.
	if (Yes) {
		Set ("Tutorial_a28yes", PlayerAction.Freeze, "ExcitableStudent", 1, 100, TextAction.Clear);
		yield return null;
	} else {
		Set ("Tutorial_a28no", PlayerAction.Freeze, "ExcitableStudent", 0, 100, TextAction.Clear);
		yield return null;
	}
	// Only the loss path increments LossesFishbun; both paths then grant the IttleHeroes booster.
	Quest ["LossesFishbun"] ++;
	Booster (EBooster.IttleHeroes);
}}
public class TutorialWin : Conversation {
public override IEnumerator Proceed () {
	// ResultFishbun is 2 here against 1 on the loss path; the other three flags get the same
	// values.
	Quest ["ResultFishbun"] = 2;
	Quest ["UnlockSchool"] = 100;
	Quest ["Tutorial"] = 2;
	Quest ["TutorialHelper"] = 2;
	Set ("Tutorial_a20", PlayerAction.Ok, "Fishbun", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a21", PlayerAction.Ok, "Fishbun", 1, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a23", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a24", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	Set ("Tutorial_a27", PlayerAction.YesNo, "ExcitableStudent", 0, 100, TextAction.Clear);
	yield return null;
	if (Yes) {
		Set ("Tutorial_a28yes", PlayerAction.Freeze, "ExcitableStudent", 1, 100, TextAction.Clear);
		yield return null;
	} else {
		Set ("Tutorial_a28no", PlayerAction.Freeze, "ExcitableStudent", 0, 100, TextAction.Clear);
		yield return null;
	}
	Booster (EBooster.IttleHeroes);
}}
