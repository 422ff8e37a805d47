/*
 * Two scene builders that lay out boards: each calls Basics, adds its controller and fills the
 * controller's public fields with objects built through Parts. Both share one card template from
 * BlankCard, kept in a static field so later scene loads reuse it.
 */
using UnityEngine;
using UnityEngine.Hosting;

// The free-play board and the deck setup board.
public static partial class Screens
{
	private static GameObject blankCard;

	public static void RegisterBoards()
	{
		Engine.RegisterScene("FreeGame", FreeGame);
		Engine.RegisterScene("TempDeckSetup", TempDeckSetup);
	}

	// The card prefab both boards deal from.
	private static GameObject BlankCard()
	{
		// Unity's == reports a destroyed object as null, so a template lost with a scene is built
		// again.
		if (blankCard == null)
		{
			blankCard = Parts.Card("Card", null, 0f, 0f).gameObject;
			Engine.MakeTemplate(blankCard);
		}
		return blankCard;
	}

	private static MeshText[] Texts(float x, float y, float step, params string[] names)
	{
		MeshText[] texts = new MeshText[names.Length];
		// Each text sits step lower than the one before, and a step of 0 stacks them all at one
		// point.
		for (int i = 0; i < names.Length; i++)
		{
			texts[i] = Parts.Text(names[i], null, x, y - step * i);
		}
		return texts;
	}

	// Hand 0-4 point at the five places of a full hand (FreeGameUpdate spaces hand cards 3.8 apart).
	private static void FreeGame()
	{
		Basics();
		FreeGameUpdate game = Parts.Object("Free Game").AddComponent<FreeGameUpdate>();
		game.blankCard = BlankCard();
		game.cards = Parts.Object("Cards");
		game.cardDatabase = Parts.CardData;
		game.battleDatabase = Parts.Template<BattleData>("BattleData", d => Parts.LoadJson(d, "BattleData.json"));
		game.player = new Player[2];
		for (int p = 0; p < 2; p++)
		{
			GameObject board = Parts.Object("P" + p, null, p == 0 ? -9f : 9f, 2f);
			game.player[p] = new Player { health = 20, boardSlot = new GameObject[9] };
			for (int i = 0; i < 9; i++)
			{
				// Nine slots form a 3 by 3 grid: column i % 3 gives x -2.5, 0 or 2.5, and row i /
				// 3 gives y 3.5, 0 or -3.5, so slot 5 sits at (2.5, 0).
				GameObject slot = Parts.Button("Slot " + i, board, -2.5f + 2.5f * (i % 3), 3.5f - 3.5f * (i / 3), 6f, 2f, 3f);
				CardSlot cardSlot = slot.AddComponent<CardSlot>();
				cardSlot.slotNumber = i;
				cardSlot.player = p;
				game.player[p].boardSlot[i] = slot;
			}
			Parts.Button("Heart" + p, null, p == 0 ? -16f : 16f, 4f, 0f, 2f, 2f);
		}
		game.deckText = new[] { Parts.Text("Deck0", null, -16f, -11f), Parts.Text("Deck1", null, 16f, -11f) };
		game.healthText = new[] { Parts.Text("Health0", null, -16f, 6f), Parts.Text("Health1", null, 16f, 6f) };
		game.handAnchor = new[] { Parts.Object("Hand Anchor 0", null, 0f, -8f), Parts.Object("Hand Anchor 1", null, 0f, 10f) };
		game.deckAnchor = new[] { Parts.Object("Deck Anchor 0", null, -16f, -8f), Parts.Object("Deck Anchor 1", null, 16f, -8f) };
		// Only player 0's hand anchor gets buttons, at x -7.6, -3.8, 0, 3.8 and 7.6.
		for (int i = 0; i < 5; i++)
		{
			Parts.Button("Hand " + i, game.handAnchor[0], 3.8f * (i - 2), 0f, 1f, 0.5f, 0.5f);
		}
	}

	private static void TempDeckSetup()
	{
		Basics();
		TempDeckSetup setup = Parts.Object("Deck Setup").AddComponent<TempDeckSetup>();
		setup.big = Parts.Card("bigcard", null, 0f, 3f, 0f, 2f);
		setup.blankCard = BlankCard();
		setup.cards = Parts.Object("Cards", null, 0f, -8f);
		setup.cardDatabase = Parts.CardData;
		setup.player = new[] { new Player(), new Player() };
		setup.deckText = Texts(-14f, 8f, 0f, "Deck Size");
		// Eleven labels run from y 9 down to y -1 and are stored in healthText, although they name
		// directions and actions.
		setup.healthText = Texts(14f, 9f, 1f, "Up", "Down", "Left", "Right", "Up Left", "Down Right", "Down Left", "Up Right", "Attack", "Defend", "Heal");
		setup.handAnchor = new[] { Parts.Object("Hand Anchor", null, 0f, -13f) };
		Parts.Button("r", null, 5f, 3f);
		Parts.Button("l", null, -5f, 3f);
		Parts.Button("savebutton", null, -14f, 4f);
		Parts.Button("loadbutton", null, -14f, 2f);
	}
}
