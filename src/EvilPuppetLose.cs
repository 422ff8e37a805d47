/*
 * Plays three loss steps, sets ResultEvilPuppet to 1 so the idle and battle conversations take
 * their later variants, counts the loss and saves.
 */
using System.Collections;

public class EvilPuppetLose : Conversation {
	
	public EvilPuppetLose() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("EvilPuppet_lose0", PlayerAction.Ok, "EvilPuppet", 0);
		yield return null;

		Set("EvilPuppet_lose1", PlayerAction.Ok, "EvilPuppet", 0);
		yield return null;

		Set("EvilPuppet_lose2", PlayerAction.Ok, "EvilPuppet", 0);
		yield return null;


		Quest["ResultEvilPuppet"] = 1;
		Quest["LossesEvilPuppet"]++;
		Save();
	}
}
