using UnityEngine;

// The match screen's controller; a conversation sets the battle it is to play.
public class GameUpdate : MonoBehaviour
{
	public static bool Tutorial { private get; set; }
	public static string BattleID { private get; set; }
	public static string WinConversation { private get; set; }
	public static string LoseConversation { private get; set; }
	public static int RoundsToWin { private get; set; }
	public static int P1Rounds { private get; set; }
	public static int P2Rounds { private get; set; }
}
