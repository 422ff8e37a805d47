/*
 * Chooses the opening line by whether ResultFreezingGhost is 0 or any other value, then calls
 * Battle with HealthyWeapon, 10, and the win and lose conversation names, plus a final 2.
 */
using System.Collections;

public class FreezingGhostBattle : Conversation {
	
	public FreezingGhostBattle() : base() { }
	
	public override IEnumerator Proceed() {

		if (Quest["ResultFreezingGhost"] == 0) {

			Set("FreezingGhost_battlefirst0", PlayerAction.Freeze, "FreezingGhost", 0);
			yield return null;
		}
		else {

			Set("FreezingGhost_battlesecond0", PlayerAction.Freeze, "FreezingGhost", 0);
			yield return null;
		}

		Battle("FreezingGhostBattle",

			EBooster.HealthyWeapon, 10,

			"FreezingGhostWin", "FreezingGhostLose", 2);
	}
}
