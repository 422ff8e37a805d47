/*
 * Shows one fixed line and changes no quest state.
 */
using System.Collections;

public class MysteriousHunkIdle : Conversation {
	public override IEnumerator Proceed() {
		Set("MysteriousHunk_idle0",PlayerAction.Ok,"MysteriousHunk");
		yield return null;
		
	}
}
