using System.Collections;

/// <summary>
/// Shows one fixed line and changes no quest state.
/// </summary>
public class MysteriousSkaterIdle : Conversation {
	public override IEnumerator Proceed() {
		Set("MysteriousSkater_idle0",PlayerAction.Ok,"MysteriousSkater");
		yield return null;
		
	}
}
