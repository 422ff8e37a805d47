/*
 * Asks a yes/no question using one of four prompts picked by Random%4. On yes, it shows a
 * similarly picked reply, sets FirstResetRecycle to 1 the first time, plays the button sound and
 * calls Recycle.
 */
using System.Collections;
using UnityEngine;

public class InternRecycleShop : Conversation {
	public override IEnumerator Proceed() {
		Set("Intern_shop" + Random%4, PlayerAction.YesNo, "Intern");
		yield return null;
		
		if (Yes) {
			Set("Intern_shopyes" + Random%4, PlayerAction.Freeze, "Intern");
			yield return null;
			if (Quest["FirstResetRecycle"] == 0) {
				Quest["FirstResetRecycle"] = 1;
			}
			Sounds.Play("Location_Recycler_Button");
			Recycle();
		}
		else if (No) {
			
		}
	}
}
