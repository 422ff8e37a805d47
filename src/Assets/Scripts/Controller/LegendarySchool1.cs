/// <summary>
/// Plays four lines, the first passing TextAction.Clear with 22, and then sets LegendarySchool to
/// 2. It then refills room slots 0 to 2 with icons whose Talk or Battle actions start the named
/// conversations, such as "LoaferBattle" for the Loafer's Battle action, and empties slot 3 by
/// passing null. The room is changed only after the final line has been yielded.
/// </summary>
public class LegendarySchool1 : Conversation
{
	public override System.Collections.IEnumerator Proceed()
	{
		Set ("LegendarySchool_a1", PlayerAction.Ok, "ExcitableStudent", 0, 100, TextAction.Clear, 22);
		yield return null;
		Set ("LegendarySchool_a2", PlayerAction.Ok, "ExcitableStudent", 1, 100);
		yield return null;
		Set ("LegendarySchool_a3", PlayerAction.Ok, "ExcitableStudent", 0, 100);
		yield return null;
		Set ("LegendarySchool_a4", PlayerAction.Ok, "Loafer", 0, 100);
		yield return null;
		Quest["LegendarySchool"] = 2;
		Room.Current.Character (0, new Room.Icon (ECharacter.Fishbun, EAction.Talk, () => Room.Current.Converse ("FishbunIdle")));
		Room.Current.Character (1, new Room.Icon (ECharacter.ExcitableStudent, EAction.Talk, () => Room.Current.Converse ("ExcitableStudentIdle"), EAction.Battle, () => Room.Current.Converse ("ExcitableStudentBattle")));
		Room.Current.Character (2, new Room.Icon (ECharacter.Loafer, EAction.Talk, () => Room.Current.Converse ("LoaferIdle"), EAction.Battle, () => Room.Current.Converse ("LoaferBattle")));
		Room.Current.Character (3, null);
	}
}
