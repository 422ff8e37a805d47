/*
 * Plays two steps, then sets FirstResetRecycle to 100. It does not call Save.
 */
using System.Collections;

public class FirstResetRecycle : Conversation {
	
	public FirstResetRecycle() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("Intern_shopreset0", PlayerAction.Ok, "Intern", 0);
		yield return null;

		Set("Intern_shopreset1", PlayerAction.Ok, "Intern", 0);
		yield return null;


		Quest["FirstResetRecycle"] = 100;
	}
}
