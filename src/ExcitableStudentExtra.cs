/*
 * Plays a fixed eight-line exchange between the student and Fishbun. At the end it sets the
 * ExcitableStudentExtra flag to 100, which the rest of the program can test to tell whether this
 * scene has already played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExcitableStudentExtra : Conversation
{
	public ExcitableStudentExtra ()
	{
	}

	public override IEnumerator Proceed ()
	{
		Set ("ExcitableStudent_extra0", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("ExcitableStudent_extra1", PlayerAction.Ok, "ExcitableStudent", 1, 100, TextAction.Clear, 9);
		yield return null;

		Set ("ExcitableStudent_extra2", PlayerAction.Ok, "Fishbun", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("ExcitableStudent_extra3", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear, 33);
		yield return null;

		Set ("ExcitableStudent_extra4", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("ExcitableStudent_extra5", PlayerAction.Ok, "ExcitableStudent", 1, 100, TextAction.Clear, null);
		yield return null;

		Set ("ExcitableStudent_extra6", PlayerAction.Ok, "Fishbun", 0, 100, TextAction.Clear, null);
		yield return null;

		Set ("ExcitableStudent_extra7", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear, null);
		yield return null;

		// Written only after the last line, so leaving partway through does not set the flag.
		Quest ["ExcitableStudentExtra"] = 100;
	}
}
