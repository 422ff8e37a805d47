using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
				Assert.DoesNotContain("Text = ", shows[3]);
			}
		}

		[Fact]
		public void YesNoLinesBranchOnTheAnswer()
		{
			using (ExampleRun run = new ExampleRun())
			{
				Assert.Contains("scene: Board Shop", run.Converse("Mall", "ClerkBoardShop", "click Yes"));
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
				Assert.Equal(expected.StartsWith("scene") ? 2 : 1, output.Split("scene: School").Length - 1);
			}
		}

		[Fact]
		public void ArrowsLeadOnAndSavedQuestsLand()
		{
			using (ExampleRun run = new ExampleRun())
			{
				Assert.Contains("scene: HunkBump2", run.Converse("HunkBump", "BouncerWin", "click", "click", "click", "click Forward"));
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
		// Lines in order; a line with the name of an answer records Yes or No, "Match" and "Booster" leave.
		private class Script : Conversation
		{
			public readonly List<string> Reached = new List<string>();
			private readonly object[][] lines;

			public Script(params object[][] lines)
			{
				this.lines = lines;
			}

			public override IEnumerator Proceed()
			{
				foreach (object[] line in lines)
				{
					Set((string)line[0], (PlayerAction)line[1], (string)line[2], 0, 100, line.Length > 3 ? (TextAction)line[3] : TextAction.Clear);
					yield return null;
					Reached.Add((string)line[0] + (line[1].Equals(PlayerAction.YesNo) ? (Yes ? " yes" : " no") : ""));
				}
				if (lines[0][0].Equals("Match"))
					Tutorial();
				else if (lines[0][0].Equals("Booster"))
					Booster(EBooster.Mystery);
			}
		}

		private static Script Play(params object[][] lines)
		{
			InGame.Open("Mall");
			Script script = new Script(lines);
			LocationController.Instance.Converse(script);
			Engine.RunFrames(60);
			return script;
		}

		private static object[] Line(string text, Conversation.PlayerAction action, string character = "Clerk", Conversation.TextAction mode = Conversation.TextAction.Clear)
		{
			return new object[] { text, action, character, mode };
		}

		private static string Shown(string name)
		{
			GameObject go = Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
			return go == null ? null : go.GetComponent<MeshText>().Text;
		}

		private static object Static(Type type, string name)
		{
			return type.GetProperty(name).GetValue(null);
		}

		[Fact]
		public void LinesWaitForAClickOrAnAnswerOrGoStraightOn()
		{
			foreach (string answer in new[] { "Yes", "No" })
			{
				Script script = Play(Line("Ok", Conversation.PlayerAction.Ok), Line("Ask", Conversation.PlayerAction.YesNo),
					Line("Nothing", Conversation.PlayerAction.Nothing), Line("Freeze", Conversation.PlayerAction.Freeze));
				InGame.Do("wait 60");
				Assert.Equal("Ok", Shown("Text"));
				Assert.Empty(script.Reached);
				InGame.Do("click");
				Assert.Equal("Ask", Shown("Text"));
				InGame.Do("click");
				Assert.Single(script.Reached);
				InGame.Do("click " + answer);
				Assert.Equal(new[] { "Ok", "Ask " + answer.ToLower(), "Nothing", "Freeze" }, script.Reached);
				Assert.Null(Shown("Text"));
				Assert.False(LocationController.Instance.Busy);
			}
		}

		[Fact]
		public void TextAppendsOrClearsAndAHiddenNameHidesItsPlate()
		{
			Play(Line("One", Conversation.PlayerAction.Ok, "Self"), Line("Two", Conversation.PlayerAction.Ok, "Clerk", Conversation.TextAction.Append),
				Line("Three", Conversation.PlayerAction.Ok));
			Assert.Null(Shown("Name"));
			InGame.Do("click");
			Assert.Equal("OneTwo", Shown("Text"));
			Assert.Equal("Clerk", Shown("Name"));
			InGame.Do("click");
			Assert.Equal("Three", Shown("Text"));
		}

		[Fact]
		public void CharacterWithoutAnIconEmptiesTheSlot()
		{
			InGame.Open("Mall");
			Room.Current.Character(2, new Room.Icon(ECharacter.Intern, EAction.Talk, () => { }));
			Assert.Contains(Engine.ActiveObjects(), go => go.name == "Intern");
			Room.Current.Character(2);
			Assert.DoesNotContain(Engine.ActiveObjects(), go => go.name == "Intern");
		}

		[Fact]
		public void BattleAndTutorialSetTheMatchAndBoosterGivesOne()
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				Screens.OpeningConversation = "DelinquentBattle";
				InGame.Open("Mall");
				InGame.Do("wait 60");
				Assert.Equal("DelinquentBattle", Static(typeof(GameUpdate), "BattleID"));
				Assert.Equal("DelinquentWin", Static(typeof(GameUpdate), "WinConversation"));
				Assert.Equal(3, Static(typeof(GameUpdate), "RoundsToWin"));
				Assert.Equal("Mall", Static(typeof(DeckSelectController), "LocationScene"));
				Assert.Equal(60, Static(typeof(BoosterController), "GoldReward"));
				Assert.Equal(BoosterController.EMode.Reward, Static(typeof(BoosterController), "Mode"));
				Play(Line("Match", Conversation.PlayerAction.Freeze));
				Assert.Equal(true, Static(typeof(GameUpdate), "Tutorial"));
				Play(Line("Booster", Conversation.PlayerAction.Freeze));
				Assert.Equal(BoosterController.EMode.Gift, Static(typeof(BoosterController), "Mode"));
				Assert.Equal(EBooster.Mystery, Static(typeof(BoosterController), "BoosterReward"));
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Equal("Booster", Application.loadedLevelName);
			Assert.Equal(new[] { "PreMatch", "Match" }, output.ToString().Split('\n').Where(l => l.StartsWith("Error: Level")).Select(l => l.Split('\'')[1]));
		}
	}
}
