/// <summary>
/// Shows one ExcitableStudent line with TextAction.Clear and 2, then sets LoaferMoved to 100
/// without saving.
/// </summary>
public class LoaferMoved : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("ExcitableStudent_loafermoved0", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear, 2);
		yield return null;
		Quest["LoaferMoved"] = 100;
	}
}
