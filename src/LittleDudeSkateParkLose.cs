/*
 * Shows two lines and sets ResultLittleDude to 3, which switches the battle and idle conversations
 * to their second variants. It then counts the loss and calls Save.
 */
using System.Collections;

public class LittleDudeSkateParkLose : Conversation {
	public override IEnumerator Proceed() {
		Set("LittleDude_skateparklose0",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
Set("LittleDude_skateparklose1",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
		Quest["ResultLittleDude"] = 3;
		Quest["LossesLittleDude2"]++;
		Save();
	}
}
