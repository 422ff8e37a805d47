/*
 * Three dialogue coroutines for the dealer: the intro shows two lines and then sets four flags to
 * 100, while the lose and win endings record ResultImpatientDealer as 1 or 2 and call Save. Each
 * Set is followed by yield return null, so the next step waits until the caller resumes the
 * coroutine.
 */
using System.Collections;

public class ImpatientDealerIntro : Conversation {
	public override IEnumerator Proceed() {
		Set("ImpatientDealer_intro0", PlayerAction.Ok, "ImpatientDealer");
		yield return null;
		
Set("ImpatientDealer_intro1", PlayerAction.Ok, "ImpatientDealer");
		yield return null;
		
		Quest["ImpatientDealerIntro"] = 100;
		Quest["Help_ImpatientDealer"] = 100;
		Quest["Help_SecurityGuard"] = 100;
		Quest["AllowExtra2"] = 100;
	}
}

public class ImpatientDealerLose : Conversation {
	public override IEnumerator Proceed() {
		Set("ImpatientDealer_lose0", PlayerAction.Ok, "ImpatientDealer");
		yield return null;
		
		Quest["ResultImpatientDealer"] = 1;
		// Only the lose path adds to this counter, one per loss, so the win path leaves it
		// unchanged.
		Quest["LossesImpatientDealerBooster"]++;
		Save();
	}
}

public class ImpatientDealerWin : Conversation {
	public override IEnumerator Proceed() {
		Set("ImpatientDealer_win0",PlayerAction.Ok,"ImpatientDealer", 1);
		yield return null;
		
		Quest["ResultImpatientDealer"] = 2;
		Save();
	}
}
