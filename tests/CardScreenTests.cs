using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

namespace Tests
{
	public class CardScreenTests
	{
		// What each "show" printed, in order.
		private static string[] Shows(string output)
		{
			// Index 0 is what printed before the first show, so it is dropped and shows[0] is the
			// first show. Each entry runs on to the next "> show", so it also holds what later
			// commands printed.
			return output.Split("> show").Skip(1).ToArray();
		}

		// The "xN" a show lists for the card NAME in LIST ("Library", "Recycler"), null when it isn't shown.
		private static string Amount(string show, string list, string name)
		{
			// Finds which slot holds NAME, then reads that same slot's Multiples. "\d" matches one
			// digit, so only Card 1 to Card 9 are searched.
			Match card = Regex.Match(show, "/" + list + "/(Card \\d)/Name = " + name + "\n");
			// A card that is found but has no Multiples line gives "", not null.
			return card.Success ? Regex.Match(show, "/" + list + "/" + card.Groups[1].Value + "/Multiples = (x\\d+)").Groups[1].Value : null;
		}

		private static string[] Lines(string file)
		{
			// Trimmed, blank-free and sorted, so two saves compare equal whatever their line order
			// or line endings: "2|2\n15|1\n" matches "15|1\r\n2|2\n".
			return file.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0).OrderBy(line => line).ToArray();
		}

		[Fact]
		public void RecyclerMovesCardsInAndBackAndMapKeepsTheLibrary()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string library = "150|2\n15|1\n2|2\n88|3\n126|2\n183|1\n";
				run.WriteSaveFile("Library.txt", library);
				// Deck cards are held back from the library this screen lists, so counts in the
				// shows are lower than in Library.txt.
				run.WriteSaveFile("Deck_1.txt", "0\n88,88,\n");
				string output = run.Play("Recycle", "show", "drag Library/Card 1 Drop Area", "hold LeftControl", "click Library/Card 2",
					"release LeftControl", "show", "drag Recycler/Card 1 Drop Area", "show", "click Map");
				string[] shows = Shows(output);
				Assert.Equal("x1", Amount(shows[0], "Library", "Grumpy Dragon"));
				Assert.Null(Amount(shows[0], "Library", "Upbeat Fox"));
				Assert.Null(Amount(shows[0], "Library", "Grumpy Skater"));
				Assert.Contains("Counter = 0/20", shows[0]);
				Assert.Equal("x1", Amount(shows[1], "Recycler", "Upbeat Skater"));
				Assert.Equal("x1", Amount(shows[1], "Recycler", "Acorn Owl"));
				Assert.Equal("x1", Amount(shows[1], "Library", "Upbeat Skater"));
				// Two cards in the recycler add up to 5. Taking one back leaves 2, so that card
				// was worth 3.
				Assert.Contains("Counter = 5/20", shows[1]);
				Assert.Null(Amount(shows[2], "Recycler", "Upbeat Skater"));
				Assert.Equal("x2", Amount(shows[2], "Library", "Upbeat Skater"));
				Assert.Contains("Counter = 2/20", shows[2]);
				Assert.Contains("'Map'", output);
				// Leaving for the map without recycling writes the library back unchanged, in any
				// line order.
				Assert.Equal(Lines(library), Lines(run.SaveFile("Library.txt")));
			}
		}

		[Fact]
		public void DecksHoldBackTheMostCopiesAnyOfThemUsesOnRecyclerAndAlchemy()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Library.txt", "88|3\n2|2\n15|1\n");
				// A card is held back as many times as the one deck using it most, not the sum
				// over decks. This gives 3 − max(2, 1) = 1, 2 − 1 = 1 and 1 − 1 = 0, so the last
				// card isn't listed.
				run.WriteSaveFile("Deck_1.txt", "0\n88,88,2,\n");
				run.WriteSaveFile("Deck_2.txt", "0\n88,15,\n");
				// Deck_3 lists a card the library doesn't hold, and the screens still open and
				// show the rest.
				run.WriteSaveFile("Deck_3.txt", "0\n150,\n");
				// Both screens read the same saves and must hold back the same copies.
				foreach (string scene in new[] { "Recycle", "Alchemy" })
				{
					string output = run.Play(scene, "show");
					Assert.Contains("Couldn't create deck. Roll back.", output);
					Assert.Equal("x1", Amount(output, "Library", "Grumpy Dragon"));
					Assert.Equal("x1", Amount(output, "Library", "Acorn Hermit"));
					Assert.Null(Amount(output, "Library", "Acorn Owl"));
				}
			}
		}

		[Fact]
		public void RecyclingGivesABoosterWhoseFiveCardsGoIntoTheLibrary()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Library.txt", "150|7\n2|2\n");
				// With LeftControl held, each click on Card 1 moves one copy, so seven clicks
				// empty that stack.
				string[] recycle = Enumerable.Repeat("click Library/Card 1", 7).ToArray();
				string output = run.Play("Recycle", new[] { "hold LeftControl" }.Concat(recycle).Concat(new[] { "release LeftControl",
					"click Recycle", "wait 100", "click", "wait 100", "show", "click Booster/Card 1", "click More Info", "show", "click",
					"click Back", "click Map" }).ToArray());
				string[] shows = Shows(output);
				string name = Regex.Match(shows[0], "Booster/Card 1/Name = (.*)\n").Groups[1].Value;
				Assert.Equal(5, Regex.Matches(shows[0], "Booster/Card \\d/Name").Count);
				// A recycling booster carries no gold.
				Assert.DoesNotContain("Gold", shows[0]);
				Assert.Contains("Card Info/Name = " + name + "\n", shows[1]);
				// The scene appears once for opening and once for coming back after the booster.
				Assert.Equal(2, Regex.Matches(output, "scene: Recycle").Count);
				string[] library = Lines(run.SaveFile("Library.txt"));
				Assert.DoesNotContain(library, line => line.StartsWith("150|"));
				// Two of the seven are the untouched copies and five came from the booster: 2 + 5
				// = 7.
				Assert.Equal(7, library.Sum(line => int.Parse(line.Split('|')[1])));
			}
		}

		[Fact]
		public void AlchemyDiscoversACombinationAndTradesItsTwoCardsForIt()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Library.txt", "2|2\n7|1\n126|2\n");
				string output = run.Play("Alchemy", "drag Library/Card 1 Slot A/Drop Area", "drag Library/Card 2 Slot B/Drop Area", "show",
					"click Slot Result/Drop Area", "wait 120", "show", "drag Library/Card 1 Slot A/Drop Area", "show",
					"drag Slot Result/Drop Area Library/Drop Area", "click Library Sort Mode", "drag Library/Card 1 Slot A/Drop Area", "show",
					"click Back");
				string[] shows = Shows(output);
				Assert.Contains("Slot Result/Unknown = ?", shows[0]);
				Assert.Contains("Slot Result/Card/Name = Rusty Rocket", shows[1]);
				// Slot A takes no card right after the combination.
				Assert.Contains("Message = You can't put a card there.", shows[2]);
				Assert.Equal("x1", Amount(shows[3], "Library", "Rusty Rocket"));
				Assert.Contains("Library Sort Mode = Rarity", shows[3]);
				Assert.Contains("'Map'", output);
				// One copy of each ingredient is spent, so 2|2 becomes 2|1 and 7|1 is gone. The
				// result is saved as 95|1.
				Assert.Equal(new[] { "126|2", "2|1", "95|1" }, Lines(run.SaveFile("Library.txt")));
				// The discovery is kept in the profile, so the next visit shows the result by
				// name.
				Assert.Contains("DiscoveredCombination0|100", run.SaveFile("Profile.txt"));
			}
		}

		[Fact]
		public void AlchemyFindsACombinationInEitherOrderAndRefusesWhatItCannotDo()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Library.txt", "2|1\n7|1\n10|1\n");
				string[] shows = Shows(run.Play("Alchemy", "click Slot Result/Drop Area", "show", "drag Library/Card 2 Slot A/Drop Area",
					"drag Library/Card 3 Slot B/Drop Area", "click Slot Result/Drop Area", "show", "drag Library/Card 1 Slot B/Drop Area", "show",
					"drag Slot B/Drop Area Library/Drop Area", "drag Library/Card 1 Slot B/Drop Area", "show"));
				Assert.Contains("Message = Put two cards in the slots first.", shows[0]);
				Assert.Contains("Message = These cards can't be combined.", shows[1]);
				Assert.Contains("Message = That slot already holds a card.", shows[2]);
				Assert.Contains("Slot A/Card/Name = Lucky Wizard", shows[3]);
				Assert.Contains("Slot B/Card/Name = Acorn Hermit", shows[3]);
				// The pair gets no refusal: a known combination is found with its cards in either
				// slot, and it shows "?" until it is discovered in this save.
				Assert.Contains("Slot Result/Unknown = ?", shows[3]);
			}
		}

		[Fact]
		public void AlchemyShowsAKnownCombinationsResultAndLeavingGivesBackOnlyTheTwoCards()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Library.txt", "2|1\n7|1\n");
				run.WriteSaveFile("Profile.txt", "DiscoveredCombination0|100\n");
				string output = run.Play("Alchemy", "drag Library/Card 1 Slot A/Drop Area", "drag Library/Card 2 Slot B/Drop Area", "show",
					"click Back");
				// The combination is already in the profile, so its result shows without a click
				// on the result slot.
				Assert.Contains("Slot Result/Card/Name = Rusty Rocket", output);
				// Leaving returns just the two slot cards, and no result is added.
				Assert.Equal(new[] { "2|1", "7|1" }, Lines(run.SaveFile("Library.txt")));
			}
		}

		[Fact]
		public void LegendaryAndSingleShowTheirCardAndGoBack()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string legendary = run.Play("Legendary", "show", "click Back");
				Assert.Contains("Legendary/Card/Name = Bold Hermit", legendary);
				Assert.Contains("'Map'", legendary);
				string single = run.Play("Single", "show", "click Back");
				Assert.Contains("Single/Card/Name = Eager Cactus", single);
				Assert.Contains("'Map'", single);
			}
		}
	}

	[Collection("Engine")]
	public class CardScreenInGameTests
	{
		private static string PathOf(GameObject go)
		{
			// Every path starts with "/", so EndsWith("/" + path) matches whole names only:
			// "Recycle/Counter" never matches "XRecycle/Counter".
			return (go.transform.parent == null ? "" : PathOf(go.transform.parent.gameObject)) + "/" + go.name;
		}

		private static GameObject Find(string path)
		{
			// First throws when nothing matches, so a missing object fails the test here.
			return Engine.ActiveObjects().First(go => PathOf(go).EndsWith("/" + path));
		}

		private static string Text(string path)
		{
			return Find(path).GetComponent<MeshText>().Text;
		}

		[Fact]
		public void RecyclerCountsValueByRarityAndRefusesCardsPastTwenty()
		{
			InGame.Open("Intro");
			Library.Clear();
			Library.Collection[150] = 7;
			Library.Collection[15] = 1;
			Library.Collection[2] = 3;
			InGame.Open("Recycle");
			InGame.Do("hold LeftControl", "click Library/Card 2", "click Library/Card 3");
			Assert.Equal("3/20", Text("Recycle/Counter"));
			InGame.Do(Enumerable.Repeat("click Library/Card 1", 5).ToArray());
			// Five more copies of Card 1 raise the counter by 15, which is 3 each.
			Assert.Equal("18/20", Text("Recycle/Counter"));
			// Under 20 the counter is red and there is no Recycle button.
			Assert.Equal(Color.red, Find("Recycle/Counter").GetComponent<MeshRenderer>().material.color);
			Assert.DoesNotContain(Engine.ActiveObjects(), go => PathOf(go) == "/Recycle/Recycle");
			InGame.Do("click Library/Card 1");
			// A card is still taken at 18 even though it goes past 20: 18 + 3 = 21.
			Assert.Equal("21/20", Text("Recycle/Counter"));
			Assert.Equal(Color.white, Find("Recycle/Counter").GetComponent<MeshRenderer>().material.color);
			Assert.True(Find("Recycle/Recycle").activeSelf);
			// Past 20, neither a control-click nor a drag adds Card 3. The counter stays at 21 and
			// Card 3 keeps x2.
			InGame.Do("click Library/Card 3", "release LeftControl", "drag Library/Card 3 Drop Area");
			Assert.Equal("21/20", Text("Recycle/Counter"));
			Assert.Equal("x2", Text("Library/Card 3/Multiples"));
		}

		[Fact]
		public void BoosterDrawsThreeCommonsAndTwoUncommonsOrRaresWhenTheChanceIsForced()
		{
			// A one-in-1 chance makes every slot rare. One in int.MaxValue leaves the base draw of
			// three commons then two uncommons, in slot order.
			foreach (int chance in new[] { 1, int.MaxValue })
			{
				BoosterController.Mode = BoosterController.EMode.Gift;
				BoosterController.BoosterReward = EBooster.HealthyWeapon;
				InGame.Open("Booster");
				CardData data = Parts.CardData;
				int[] pack = data.boosters.First(b => b.booster == EBooster.HealthyWeapon).cards;
				// This is set after the scene loads, when the controller exists, and before the
				// click that draws.
				Parts.Set(Find("Booster").GetComponent<BoosterController>(), "_rareChanceOneIn", chance);
				InGame.Do("click", "wait 100");
				int[] cards = Enumerable.Range(1, 5).Select(i => Find("Booster/Card " + i).GetComponent<Card>().cardID).ToArray();
				Assert.All(cards, id => Assert.Contains(id, pack));
				CardData.CardRarity[] rarities = cards.Select(id => data.cards[id].rarity).ToArray();
				Assert.Equal(chance == 1 ? Enumerable.Repeat(CardData.CardRarity.rare, 5) : new[] { CardData.CardRarity.common,
					CardData.CardRarity.common, CardData.CardRarity.common, CardData.CardRarity.uncommon, CardData.CardRarity.uncommon }, rarities);
				// Every drawn card is already in the library.
				Assert.All(cards, id => Assert.True(Library.Collection[id] > 0));
			}
		}

		[Fact]
		public void BoosterRewardAddsTheGoldCountsItUpAndNamesTheOpponent()
		{
			InGame.Open("Intro");
			Profile.Variables["Gold"] = 5;
			BoosterController.Mode = BoosterController.EMode.Reward;
			BoosterController.BoosterReward = EBooster.Martian;
			BoosterController.GoldReward = 15;
			BoosterController.OpponentName = "TallSkater";
			InGame.Open("Booster");
			// These are static and outlive the test, so they are cleared once the scene has read
			// them.
			BoosterController.GoldReward = 0;
			BoosterController.OpponentName = null;
			// The profile gets 5 + 15 = 20, while the screen shows only the reward.
			Assert.Equal(20, Profile.Variables["Gold"]);
			Assert.Equal("15", Text("Gold/Amount"));
			// "TallSkater" gains a space before its inner capital.
			Assert.Equal("Tall Skater", Text("Text/Opponent Name"));
		}

		[Fact]
		public void LegendaryAndSingleAddTheirCardToTheLibrary()
		{
			InGame.Open("Intro");
			Library.Collection[127] = 0;
			Profile.Variables["Legendary2"] = 0;
			LegendaryController.LegendaryIndex = 2;
			InGame.Open("Legendary");
			// LegendaryIndex is static, so it is reset right after the scene read it.
			LegendaryController.LegendaryIndex = 0;
			Assert.Equal(1, Library.Collection[127]);
			Assert.Equal(100, Profile.Variables["Legendary2"]);
			Library.Collection[150] = 1;
			SingleController.CardId = 150;
			// Shown with more rules than its seven text lines hold: the rest goes on the seventh.
			CardData.CardObj plain = Parts.CardData.cards[150];
			Parts.CardData.cards[150] = new CardData.CardObj { name = plain.name, flavor = plain.flavor, arrowSet = plain.arrowSet,
				disableImmune = true, removeImmune = true, rotateImmune = true, reviveImmune = true, invincible = true, protection = true,
				activation = CardData.CardActivation.place, effect = CardData.CardEffect.heal, target = CardData.CardTarget.selfCard };
			InGame.Open("Single");
			// CardData is shared by every test in the process, so the plain card goes back right
			// after opening.
			Parts.CardData.cards[150] = plain;
			SingleController.CardId = 0;
			Assert.Equal(2, Library.Collection[150]);
			Assert.EndsWith("While card is enabled|owner takes no damage.|Placement:||Revive this card.|", Text("Single/Card/Text"));
		}

		// Escape while a card is held: the card goes back where it was taken from before the library is kept.
		[Fact]
		public void EscapeDuringADragGivesTheCardBack()
		{
			InGame.Open("Intro");
			Library.Clear();
			Library.Collection[150] = 2;
			Library.Collection[2] = 1;
			foreach (string scene in new[] { "Recycle", "Alchemy" })
			{
				InGame.Open(scene);
				if (scene == "Alchemy")
				{
					InGame.Do("drag Library/Card 1 Slot A/Drop Area");
				}
				// In Alchemy the held card is taken from Slot A, so one is placed there first.
				Vector3 at = Find(scene == "Alchemy" ? "Slot A/Drop Area" : "Library/Card 1").transform.position;
				Vector3 eye = Camera.main.transform.position;
				// The mouse is given the target's offset from the camera.
				Engine.MoveMouse(at.x - eye.x, at.y - eye.y);
				Engine.PressMouse(0);
				// Frames pass with the button down so the card is picked up before Escape.
				Engine.RunFrames(10);
				InGame.Do("press Escape");
				Engine.ReleaseMouse(0);
				Engine.RunFrame();
				// The library isn't reset between scenes, so the Alchemy pass also checks that
				// nothing was lost in the Recycle pass.
				Assert.Equal(2, Library.Collection[150]);
				Assert.Equal(1, Library.Collection[2]);
			}
		}

		// A goto-animation step plays the next animation; only that animation's own end destroys the sprite.
		[Fact]
		public void SpriteGoesOnToItsNextAnimationAndIsDestroyedAtThatOnesEnd()
		{
			InGame.Open("Single");
			GameObject go = new GameObject("Animated");
			// The object is kept inactive while its fields are set, so the components start up
			// only once the animations are in place.
			go.SetActive(false);
			go.AddComponent<MeshFilter>();
			Sprite sprite = go.AddComponent<Sprite>();
			sprite.frameSizeX = sprite.frameSizeY = 64;
			sprite.sourceW = sprite.sourceH = sprite.textureSize = 1024;
			sprite.animations = new[] { new Sprite.AnimationObj { frames = new[] { 0 }, after = Sprite.Afters.gotoanimX, afterX = 1 },
				new Sprite.AnimationObj { frames = new[] { 1, 2 }, after = Sprite.Afters.destroy } };
			go.SetActive(true);
			sprite.Animate();
			Engine.RunFrame();
			// Unity's == reports a destroyed object as null, which Assert.NotNull and Assert.Null
			// would not see.
			Assert.True(sprite != null);
			Assert.Equal(1, sprite.anim);
			sprite.Animate();
			sprite.Animate();
			// Destroy takes effect at the end of the frame, so a frame must run before the null
			// check.
			Engine.RunFrame();
			Assert.True(sprite == null);
		}
	}
}
