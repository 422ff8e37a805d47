/*
 * Chooses the opening line by whether ResultEvilPuppet is 0 or any other value, then calls Battle
 * with FateOfTheEarth, 80, and the win and lose conversation names.
 */
using System.Collections;

public class EvilPuppetBattle : Conversation {
	
	public EvilPuppetBattle() : base() { }
	
	public override IEnumerator Proceed() {

		if (Quest["ResultEvilPuppet"] == 0) {

			Set("EvilPuppet_battlefirst0", PlayerAction.Freeze, "EvilPuppet", 0);
			yield return null;
		}
		else {

			Set("EvilPuppet_battlesecond0", PlayerAction.Freeze, "EvilPuppet", 0);
			yield return null;
		}

		Battle("EvilPuppetBattle",

			EBooster.FateOfTheEarth, 80,

			"EvilPuppetWin", "EvilPuppetLose", 3);
	}
}
