/*
 * Plays three loss steps, then sets ResultDazzlingMan to 1. From then on, DazzlingManIdle uses its
 * b lines and DazzlingManBattle uses its second opener. Finally it counts the loss and saves.
 */
using System.Collections;

public class DazzlingManLose : Conversation {
	
	public DazzlingManLose() : base() { }
	
	public override IEnumerator Proceed() {
			
		Set("DazzlingMan_lose0", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_lose1", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;

		Set("DazzlingMan_lose2", PlayerAction.Ok, "DazzlingMan", 0);
		yield return null;


		Quest["ResultDazzlingMan"] = 1;
		Quest["LossesDazzlingMan"]++;
		Save();
	}
}
