/*
 * Picks a line set from Final. At 2 it shows one 'b' guard line. At 3 or more it shows a fixed
 * guard line and then a 'c' player line. Otherwise it shows a guard line and then an 'x' player
 * reply.
 */
using System.Collections;
using UnityEngine;

public class SecurityGuardIdle : Conversation {
	public override IEnumerator Proceed() {
		if (Quest["Final"] == 2) {
			Set("SecurityGuard_idleb" + Quest["SecurityGuardIdle"], PlayerAction.Ok, "SecurityGuard");
			yield return null;
		}
		else if (Quest["Final"] >= 3) {
			Set("SecurityGuard_idlecx", PlayerAction.Ok, "SecurityGuard");
			yield return null;
			
Set("SecurityGuard_idlec" + Quest["SecurityGuardIdle"], PlayerAction.Ok, "Self");
			yield return null;
		}
		else {
			Set("SecurityGuard_idle" + Quest["SecurityGuardIdle"], PlayerAction.Ok, "SecurityGuard");
			yield return null;
			
Set("SecurityGuard_idlex" + Quest["SecurityGuardIdle"], PlayerAction.Ok, "Self");
			yield return null;
		}
		
		// Every branch advances this shared counter, which wraps from 4 to 0, so the keys end in 0
		// through 3.
		Quest["SecurityGuardIdle"]++;
		if (Quest["SecurityGuardIdle"] == 4) {
			Quest["SecurityGuardIdle"] = 0;
		}
	}
}
