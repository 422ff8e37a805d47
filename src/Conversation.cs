/*
 * Base class for scripted dialogue. A subclass's Proceed coroutine calls Set to describe one line
 * (text key, speaker, image, speed, prompt type), then yields; the caller reads these properties
 * and, for yes/no prompts, writes Answer before resuming. The protected helpers store hand-off
 * data in static fields on other controllers before starting a scene transfer, so the target scene
 * can read them. Quest progress is read and written through Quests.Log.
 */
using UnityEngine;
using System.Collections;

public class Conversation
{
	/// <summary>
	/// One generator shared by every conversation instance, so repeated picks in quick succession
	/// still differ.
	/// </summary>
	private static System.Random rnd = new System.Random();
	
	public enum PlayerAction { Nothing, Ok, YesNo, Freeze }
	public enum TalkSize { Small, Neutral, Big }
	public enum TextAction { Clear, Append }

	public string TextID { get; protected set; }
	public PlayerAction Action { get; protected set; }
	public string Character { get; protected set; }
	public int Image { get; protected set; }
	public float TextSpeed { get; protected set; }
	public TextAction TextMode { get; protected set; }

	public TalkSize TalkSound
	{
		get
		{
			return LocationController.Instance.GetVoice(Character);
		}
	}

	/// <summary>
	/// Optional value passed to Set as talkie; every Set call without it resets this to null.
	/// </summary>
	public int? ThinkingAbout { get; private set; }

	#region Internal

	/// <summary>
	/// Yes is 1 and No is 0; any other value makes both Yes and No false, so neither branch runs.
	/// </summary>
	public int Answer { protected get; set; }
	protected bool Yes { get { return Answer == 1; } }
	protected bool No { get { return Answer == 0; } }

	/// <summary>
	/// The clamped value is halved into 0 to 0.5. Example: 100 gives 0.5, 150 is clamped to 100 and
	/// also gives 0.5, and -5 gives 0.
	/// </summary>
	protected int Speed { set { TextSpeed = Mathf.Clamp(value, 0, 100) / 200f; } }
	protected int Random { get { return rnd.Next(); } }

	/// <summary>
	/// Replaces every line property at once, so nothing from the previous line carries over.
	/// </summary>
	protected void Set(string textID, PlayerAction action, string character, int image = 0, int speed = 100, TextAction textMode = TextAction.Clear, int? talkie = null)
	{
		TextID = textID;
		Action = action;
		Character = character;
		Image = image;
		Speed = speed;
		TextMode = textMode;
		ThinkingAbout = talkie;
	}

	protected void Credits()
	{
		Achievements.Unlock("CompleteGame");

		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("EndCredits"));
	}

	/// <summary>
	/// Records the rewards, the return scenes and the follow-up conversation names in static fields
	/// before the PreMatch transfer starts, so they are in place when the next scene reads them.
	/// The opponent name is taken from the speaker of the last Set.
	/// </summary>
	protected void Battle(string battleID, EBooster? boosterReward, int goldReward, string winConversation, string loseConversation, int roundsToWin = 2)
	{
		GameUpdate.Tutorial = false;

		BoosterController.Mode = BoosterController.EMode.Reward;
		BoosterController.BoosterReward = boosterReward;
		BoosterController.GoldReward = goldReward;
		BoosterController.ReturnScene = Application.loadedLevelName;
		BoosterController.OpponentName = Character;
		DeckSelectController.LocationScene = Application.loadedLevelName;

		GameUpdate.BattleID = battleID;
		GameUpdate.WinConversation = winConversation;
		GameUpdate.LoseConversation = loseConversation;
		GameUpdate.RoundsToWin = roundsToWin;

		// Round tallies restart at 0 for every new battle.
		GameUpdate.P1Rounds = GameUpdate.P2Rounds = 0;

		// DontDestroyOnLoad keeps the music player alive across the scene load.
		if (MusicPlayer.Instance != null)
			Object.DontDestroyOnLoad(MusicPlayer.Instance.gameObject);
		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("PreMatch"));
	}

	protected void Tutorial()
	{
		GameUpdate.BattleID = "FishbunBattle";
		GameUpdate.Tutorial = true;

		BoosterController.ReturnScene = Application.loadedLevelName;
		DeckSelectController.LocationScene = Application.loadedLevelName;

		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("Match"));
	}

	protected void Booster(EBooster boosterType)
	{
		BoosterController.Mode = BoosterController.EMode.Gift;
		BoosterController.BoosterReward = boosterType;
		BoosterController.ReturnScene = Application.loadedLevelName;

		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("Booster"));
	}

	protected void Legendary(int number)
	{
		LegendaryController.ReturnScene = Application.loadedLevelName;
		LegendaryController.LegendaryIndex = number;

		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("Legendary"));
	}

	protected void Single(int cardId)
	{
		SingleController.ReturnScene = Application.loadedLevelName;
		SingleController.CardId = cardId;
		
		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("Single"));
	}

	protected void Recycle()
	{
		RecycleController.ReturnScene = Application.loadedLevelName;

		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("Recycle"));
	}

	protected void Shop()
	{
		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("Card Shop"));
	}

	protected void BoardShop()
	{
		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("Board Shop"));
	}

	protected void Alchemy()
	{
		Sounds.Play("Location_Alchemy_Icon");
		AlchemyController.ReturnScene = Application.loadedLevelName;

		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("Alchemy"));
	}

	protected void Save()
	{
		Services.Save();
	}

    protected static Quests Quest { get { return Quests.Log; } }

	#endregion
	
	/// <summary>
	/// With no yield inside, this is a plain method: calling it on the base class throws at once
	/// rather than when iteration begins.
	/// </summary>
	public virtual IEnumerator Proceed()
	{
		throw new System.Exception("Do not use the base conversation. Create a new one and call on that.");
	}
}
