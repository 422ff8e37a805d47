/*
 * Exercises the create-profile, profile and options screens. ProfileTests seeds Profile.txt and
 * Library.txt for a child run, plays commands, and checks the printed text, the requested levels
 * and the rewritten save files. ProfileInGameTests runs the scenes in this process and reads
 * Profile.Variables, Library.Collection and sprite frames directly. Most of those tests call
 * Profile.Reset first, since the statics outlive each test in the Engine collection.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

namespace Tests
{
	public class ProfileTests
	{
		[Fact]
		public void CreateProfileTypesTheNameAndDoneGoesHome()
		{
			using (ExampleRun run = new ExampleRun())
			{
				// The hyphen in Bob-1 is dropped from the typed name.
				string output = run.Play("CreateProfile", "type Bob-1", "show", "click Done");
				Assert.Contains("text: Name = Bob1", output);
				Assert.Contains("clickable: Picture", output);
				Assert.Contains("scene: Home2", output);
			}
		}

		[Fact]
		public void ProfileShowsStatsAndUnlockedLegendariesAndInspectsOne()
		{
			using (ExampleRun run = new ExampleRun())
			{
				// Each save line is key|value. 7385 seconds is 2 h plus 185 s, shown as 2h 3min,
				// and 3 wins over 2 losses give 1.50. Legendary0 and Legendary3 at 100 make Card 1
				// and Card 4 clickable, while Legendary5 at 99 leaves Card 6 out.
				run.WriteSaveFile("Profile.txt", "NameCharacter0|66\nNameCharacter1|111\nWins|3\nLosses|2\nGold|250\nSecondsPlayed|7385\nLegendary0|100\nLegendary3|100\nLegendary5|99\n");
				string output = run.Play("Profile", "show", "click Card 4", "click More Info", "show", "click", "click Options");
				Assert.Contains("text: Name = Name: Bo", output);
				Assert.Contains("text: Gold = Gold: 250", output);
				Assert.Contains("text: Win Ratio = Wins: 3  Losses: 2  Ratio: 1.50", output);
				Assert.Contains("text: Time Played = Time played: 2h 3min", output);
				Assert.Contains("clickable: Card 1", output);
				Assert.DoesNotContain("clickable: Card 6", output);
				Assert.Contains("clickable: Card 4", output);
				Assert.DoesNotContain("clickable: Card 2", output);
				Assert.Contains("text: Inspect/Inspected Card/Name = Brave Dragon", output);
				Assert.Contains("text: Card Info/Rarity = legendary", output);
				Assert.Contains("scene: Options", output);
			}
		}

		[Fact]
		public void ProfileButtonsAndEscapeRequestTheirScenes()
		{
			// Each pair is a command and the level it must request; a fresh run per pair keeps one
			// request from following another.
			foreach (string[] job in new[] { new[] { "click Map", "Map" }, new[] { "click Deck Editor", "Deck Manager" }, new[] { "click Help", "Help" }, new[] { "press Escape", "Map" } })
			{
				using (ExampleRun run = new ExampleRun())
				{
					Assert.Contains("Level '" + job[1] + "'", run.Play("Profile", job[0]));
				}
			}
		}

		[Fact]
		public void OptionsKnobsSetTheirNumbersAndBackSavesTheProfile()
		{
			using (ExampleRun run = new ExampleRun())
			{
				// Speed 18 is first shown as 1.18x; dropping its knob on Back later gives 20,
				// shown as 1.2x and saved as BattleSpeed|20.
				run.WriteSaveFile("Profile.txt", "BattleSpeed|18\n");
				// Each knob is dropped onto another object, and its number follows that spot:
				// Music and Ambiance onto Reset Button give 70, Sound onto Back gives 20.
				string output = run.Play("Options", "show", "drag Music/Knob Reset Button", "drag Speed/Knob Back", "drag Sound/Knob Back", "drag Ambiance/Knob Reset Button", "show", "click Back");
				Assert.Contains("text: Music/Number = 70", output);
				Assert.Contains("text: Sound/Number = 20", output);
				Assert.Contains("text: Ambiance/Number = 70", output);
				Assert.Contains("text: Speed/Number = 1.18x", output);
				Assert.Contains("text: Speed/Number = 1.2x", output);
				Assert.Contains("scene: Profile", output);
				string profile = run.SaveFile("Profile.txt");
				Assert.Contains("MusicVolume|70", profile);
				Assert.Contains("BattleSpeed|20", profile);
			}
		}

		[Fact]
		public void DeleteSaveYesResetsEverythingAndGoesToTheTitle()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Profile.txt", "Gold|500\nProfileCreated|100\n");
				run.WriteSaveFile("Library.txt", "150|4\n");
				string output = run.Play("Options", "click Delete Save", "show", "click Button 1");
				Assert.Contains("text: Popup/Box/Message = Delete all save data?", output);
				Assert.Contains("scene: Intro", output);
				Assert.DoesNotContain("ProfileCreated", run.SaveFile("Profile.txt"));
				Assert.DoesNotContain("150|", run.SaveFile("Library.txt"));
			}
		}
	}

	[Collection("Engine")]
	public class ProfileInGameTests
	{
		private static GameObject Find(string name)
		{
			// FirstOrDefault gives null when no active object has the name, which the Assert.Null
			// checks rely on.
			return Engine.ActiveObjects().FirstOrDefault(go => go.name == name);
		}

		private static string Text(string name)
		{
			return Find(name).GetComponent<MeshText>().Text;
		}

		[Fact]
		public void CreateProfileNameRulesAndPortraitCycle()
		{
			Profile.Reset();
			Profile.Variables["Portrait"] = 6;
			InGame.Open("CreateProfile");
			// The hyphen and the space are dropped, leaving xb.
			InGame.Do("type -x b");
			Assert.Equal("xb", Text("Name"));
			// Three backspaces clear the two letters with one to spare. The long string is then
			// cut, so the name holds at most 15 characters, 2 plus 13.
			InGame.Do("type \\b\\b\\bab", "type 0123456789abcdefgh");
			Assert.Equal("ab0123456789abc", Text("Name"));
			// From portrait 6, two clicks end on 0, so the cycle wraps and the sprite frame
			// follows the variable.
			InGame.Do("click Picture", "click Picture");
			Assert.Equal(0, Profile.Variables["Portrait"]);
			Assert.Equal(0, Find("Picture").GetComponent<StaticSprite>().CurrentFrame);
		}

		[Fact]
		public void WinRatioIsZeroWithNoLosses()
		{
			Profile.Reset();
			InGame.Open("Profile");
			Assert.EndsWith("Ratio: 0.00", Text("Win Ratio"));
			// With no losses the ratio stays 0.00 even after 3 wins; Open runs again so the screen
			// reads the new variable.
			Profile.Variables["Wins"] = 3;
			InGame.Open("Profile");
			Assert.Equal("Wins: 3  Losses: 0  Ratio: 0.00", Text("Win Ratio"));
		}

		[Fact]
		public void BoardCyclesThroughUnlockedBoardsOrNotifiesWhenOnlyOne()
		{
			Profile.Reset();
			// With boards 2 and 5 unlocked, the first click selects 2 and the third lands back on
			// frame 0.
			Profile.Variables["UnlockedBoard2"] = 100;
			Profile.Variables["UnlockedBoard5"] = 100;
			InGame.Open("Profile");
			InGame.Do("click Board");
			Assert.Equal(2, Profile.Variables["Board"]);
			InGame.Do("click Board", "click Board");
			Assert.Equal(0, Find("Board").GetComponent<StaticSprite>().CurrentFrame);
			Assert.Null(Find("Message"));
			// The reset happens while the same scene stays open. With no unlocked boards a click
			// keeps 0 and shows the message, which is gone after 120 frames.
			Profile.Reset();
			InGame.Do("click Board");
			Assert.Equal(0, Profile.Variables["Board"]);
			Assert.Equal("You have no other boards.", Text("Message"));
			InGame.Do("wait 120");
			Assert.Null(Find("Message"));
		}

		[Fact]
		public void ResetPopupNoKeepsTheLibraryAndYesResetsIt()
		{
			InGame.Open("Options");
			Library.Collection[150] = 4;
			// While the popup is open, Back is inactive. Button 2 keeps the collection and Button
			// 1 empties it.
			InGame.Do("click Reset Button");
			Assert.Null(Find("Back"));
			InGame.Do("click Button 2");
			Assert.Equal(4, Library.Collection[150]);
			Assert.Null(Find("Box"));
			Assert.NotNull(Find("Back"));
			InGame.Do("click Reset Button", "click Button 1");
			Assert.Equal(0, Library.Collection[150]);
			Assert.NotNull(Find("Back"));
		}

		[Fact]
		public void MusicPlayerVolumeFollowsTheMusicKnob()
		{
			Profile.Reset();
			InGame.Open("Options");
			InGame.Do("drag Music/Knob Reset Button");
			// A knob value of 70 becomes a volume of 0.7, compared to three decimal places.
			Assert.Equal(0.7f, MusicPlayer.Instance.audio.volume, 3);
		}

		// The players kept from the last scene stay the ones in charge when the new scene's players destroy themselves.
		[Fact]
		public void KeptMusicAndAmbiancePlayersStayInChargeWhenTheNextOnesDestroyThemselves()
		{
			InGame.Open("Options");
			MusicPlayer music = MusicPlayer.Instance;
			GameObject ambiance = new GameObject("Ambiance");
			ambiance.AddComponent<AudioSource>();
			AmbiancePlayer kept = ambiance.AddComponent<AmbiancePlayer>();
			Object.DontDestroyOnLoad(music.gameObject);
			Object.DontDestroyOnLoad(ambiance);
			// Makes the players created in the next scene destroy themselves, which is the case
			// under test.
			MusicPlayer.AutoDestroyNext = AmbiancePlayer.AutoDestroyNext = true;
			InGame.Open("Options");
			GameObject next = new GameObject("Ambiance");
			next.AddComponent<AudioSource>();
			next.AddComponent<AmbiancePlayer>();
			Engine.RunFrame();
			Assert.Same(music, MusicPlayer.Instance);
			Assert.Same(kept, AmbiancePlayer.Instance);
			// Removes the kept objects, since the singletons and scene state carry over to later
			// tests in the collection.
			Object.Destroy(music.gameObject);
			Object.Destroy(ambiance);
			Engine.RunFrame();
		}
	}
}
