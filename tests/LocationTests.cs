/*
 * Checks location conversations in two ways. LocationTests drives the example as a child process
 * and asserts on its printed output and save files. That output is split at "> show", so index i
 * holds the text after the i-th show. LocationInGameTests runs scenes inside this process, in the
 * shared Engine collection, and reads live objects and components between frames.
 */
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

namespace Tests
{
	public class LocationTests
	{
		[Fact]
		public void AConversationPlaysLineByLine()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string[] shows = run.Converse("Mall", "ClerkIntro", "show", "click", "show", "click", "show").Split("> show");
				Assert.Contains("Text = Clerk_intro0", shows[1]);
				Assert.Contains("Name Plate/Name = Clerk", shows[1]);
				Assert.Contains("Text = Clerk_intro1", shows[2]);
				// After two clicks the conversation has ended, so the third show finds no text
				// line.
				Assert.DoesNotContain("Text = ", shows[3]);
			}
		}

		[Fact]
		public void YesNoLinesBranchOnTheAnswer()
		{
			using (ExampleRun run = new ExampleRun())
			{
				Assert.Contains("scene: Board Shop", run.Converse("Mall", "ClerkBoardShop", "click Yes"));
				// Answering No must print no error, and nothing after the show, the 120-frame wait
				// included, may carry a text line.
				string no = run.Converse("Mall", "ClerkBoardShop", "click No", "show", "wait 120");
				Assert.DoesNotContain("Error", no);
				Assert.DoesNotContain("Text = ", no.Split("> show")[1]);
			}
		}

		[Fact]
		public void CharactersAConversationPlacesStartTheNextConversation()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string output = run.Converse("Mall", "ClerkIntro", "click", "click", "click Clerk", "show", "click Buy", "show", "click Yes");
				string[] shows = output.Split("> show");
				Assert.Contains("clickable: Room/Buy", shows[1]);
				Assert.Contains("clickable: Room/Board", shows[1]);
				Assert.Contains("Text = Clerk_shopa", shows[2]);
				Assert.Contains("scene: Card Shop", shows[2]);
			}
		}

		[Theory]
		[InlineData("DelinquentBattle", "Error: Level 'PreMatch'")]
		[InlineData("DelinquentWin", "scene: Legendary", "click", "click", "click", "click", "click", "click", "click Back")]
		[InlineData("InternRecycleShop", "scene: Recycle", "click Yes", "click Map")]
		[InlineData("SalarymanCombineShop", "scene: Alchemy", "click Yes", "click Back")]
		public void TransfersLoadTheirScreensAndComeBack(string conversation, string expected, params string[] clicks)
		{
			using (ExampleRun run = new ExampleRun())
			{
				string output = run.Converse("School", conversation, clicks);
				Assert.Contains(expected, output);
				// Counts "scene: School" lines. A transfer that loads its screen and comes back
				// prints it twice, as DelinquentWin does with the Legendary screen.
				// DelinquentBattle expects an error, so School is printed once.
				Assert.Equal(expected.StartsWith("scene") ? 2 : 1, output.Split("scene: School").Length - 1);
			}
		}

		[Fact]
		public void ASelfLineHidesTheNamePlateAndArrowsLeadOnAndSavedQuestsLand()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string[] shows = run.Converse("HunkBump", "BouncerWin", "show", "click", "show", "click", "click", "click Forward").Split("> show");
				Assert.Contains("Name Plate/Name = Bouncer", shows[1]);
				Assert.Contains("Text = Bouncer_win1", shows[2]);
				Assert.DoesNotContain("Name Plate", shows[2]);
				Assert.Contains("scene: HunkBump2", shows[2]);
				Assert.Contains("UnlockHunkBump2|100", run.SaveFile("Quests.txt"));
			}
		}

		[Fact]
		public void AnUnknownConversationLogsAnErrorAndPlaysNothing()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string output = run.Converse("Mall", "FishbunIdle", "show");
				Assert.Contains("Error: There is no conversation called FishbunIdle.", output);
				Assert.DoesNotContain("Text = ", output);
			}
		}
	}

	[Collection("Engine")]
	public class LocationInGameTests
	{
		private static GameObject Find(string name)
		{
			return Engine.ActiveObjects().Find(go => go.name == name);
		}

		[Fact]
		public void TheLastLineStaysWhileTheGameLeavesAndTutorialWinGivesABooster()
		{
			// Set before Open so that Home starts with this conversation.
			Screens.OpeningConversation = "TutorialWin";
			InGame.Open("Home");
			InGame.Do("click", "click", "click", "click");
			// Run directly with only 10 frames, so the last line can be read while the scene
			// change is still pending; the next 60 frames complete it.
			Program.Run("click Yes");
			Engine.RunFrames(10);
			Assert.Equal("Tutorial_a28yes", Find("Text").GetComponent<MeshText>().Text);
			Engine.RunFrames(60);
			Assert.Equal("Booster", Application.loadedLevelName);
			Assert.NotNull(Find("Card 1"));
			Assert.Null(Find("Opponent Name"));
		}

		[Fact]
		public void TheThinkBubbleShowsTheCharacterThoughtOf()
		{
			Screens.OpeningConversation = "LittleDudeSkateParkWin";
			InGame.Open("Mall");
			InGame.Do("click", "click");
			// Only the bubble icon's sprite frame after the two clicks is checked.
			Assert.Equal(19, Find("Icon").GetComponent<StaticSprite>().CurrentFrame);
		}
	}
}
