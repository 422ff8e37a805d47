/*
 * Cycles LittleDudeIdle from 0 to 3. While ResultLittleDude is 2 or less it shows an 'a' line, and
 * when it is exactly 3 it shows a 'b' line. Both sets share the one counter.
 */
using System.Collections;
using UnityEngine;

public class LittleDudeSkateParkIdle : Conversation {
	public override IEnumerator Proceed() {
		if (Quest["ResultLittleDude"] <= 2) {
			Set("LittleDude_skateparkidlea" + Quest["LittleDudeIdle"], PlayerAction.Ok, "LittleDude", 1);
			yield return null;
			
			// For example, a counter of 3 shows idlea3 and then wraps from 4 to 0. Any other
			// result value, such as 4, shows nothing and leaves the counter unchanged.
			Quest["LittleDudeIdle"]++;
			if (Quest["LittleDudeIdle"] == 4) {
				Quest["LittleDudeIdle"] = 0;
			}
		}
		else if (Quest["ResultLittleDude"] == 3) {
			Set("LittleDude_skateparkidleb" + Quest["LittleDudeIdle"], PlayerAction.Ok, "LittleDude", 1);
			yield return null;
			
			Quest["LittleDudeIdle"]++;
			if (Quest["LittleDudeIdle"] == 4) {
				Quest["LittleDudeIdle"] = 0;
			}
		}
	}
}
