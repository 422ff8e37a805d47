/*
 * Shows a first or repeat challenge line chosen by ResultLittleDude, then calls Battle and names
 * the win and lose conversations that update that result.
 */
using System.Collections;

public class LittleDudeSkateParkBattle : Conversation {
	public override IEnumerator Proceed() {
		if (Quest["ResultLittleDude"] <= 2) {
			Set("LittleDude_skateparkbattlefirst0",PlayerAction.Freeze,"LittleDude", 1);
		}
		else if (Quest["ResultLittleDude"] == 3) {
			Set("LittleDude_skateparkbattlesecond0",PlayerAction.Freeze,"LittleDude", 1);
		}
		// The code yields here even when neither branch matched, for example when ResultLittleDude
		// is 4, so the battle then starts with no opening line.
		yield return null;
		
		Battle("LittleDudeBattle2", EBooster.FateOfTheEarth, 15, "LittleDudeSkateParkWin", "LittleDudeSkateParkLose", 2);
	}
}
