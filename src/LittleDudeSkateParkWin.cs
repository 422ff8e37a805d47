/*
 * Plays ten closing lines after the skate park battle. It then calls Room.Current.Character(3),
 * finishes the intermission, records the win and opens the next areas through unlock, legendary,
 * help and extra flags, before calling Room.Current.Character(3) again and Save.
 */
using System.Collections;

public class LittleDudeSkateParkWin : Conversation {
	public override IEnumerator Proceed() {
		Set("LittleDude_skateparkwin0",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
Set("LittleDude_skateparkwin1",PlayerAction.Ok,"HipSkater");
		yield return null;
		
Set("LittleDude_skateparkwin2",PlayerAction.Ok,"LittleDude", 1, 100, TextAction.Clear, 19);
		yield return null;
		
Set("LittleDude_skateparkwin3",PlayerAction.Ok,"LittleDude", 1);
		yield return null;
		
Set("LittleDude_skateparkwin4",PlayerAction.Ok,"LittleDude");
		yield return null;
		
Set("LittleDude_skateparkwin5",PlayerAction.Ok,"LittleDude");
		yield return null;
		
Set("LittleDude_skateparkwin6",PlayerAction.Ok,"LittleDude");
		yield return null;
		
Set("LittleDude_skateparkwin7",PlayerAction.Ok,"LittleDude");
		yield return null;
		
Set("LittleDude_skateparkwin8",PlayerAction.Ok,"LittleDude");
		yield return null;
		
Set("LittleDude_skateparkwin9",PlayerAction.Ok,"Self");
		yield return null;
		
		Room.Current.Character(3);
		// The value 100 jumps past stages 1 and 2, which the two intermission conversations write.
		Quest["IntermissionSkatePark"] = 100;
		// A value of 4 matches no branch in LittleDudeSkateParkIdle, so that conversation shows
		// nothing after a win. LittleDudeSkateParkBattle still yields and starts its battle
		// without an opening line.
		Quest["ResultLittleDude"] = 4;
		Quest["UnlockBearMine"] = 100;
		Quest["UnlockScienceLab"] = 100;
		Quest["LegendaryHouseOnWheels"] = 1;
		Quest["LegendaryScienceLab"] = 1;
		Quest["Help_BearMine"] = 100;
		Quest["Help_ScienceLab"] = 100;
		Quest["AllowExtra3"] = 100;
		
		Room.Current.Character(3);
		Save();
	}
}
