/*
 * xUnit tests for the "Intro" title scene and the save files it touches. TitleTests use a
 * disposable ExampleRun per test: it plays a scene with a command, then the test checks the
 * returned text and the save files the run wrote. TitleInGameTests share the "Engine" collection
 * and read static state such as Library.Collection, Profile.Variables and Quests.Log directly.
 * Because that state carries over between tests, some tests reset or clear it themselves.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

namespace Tests
{
	public class TitleTests
	{
		/// <summary>
		/// Holds 25 card ids, with a trailing comma. Repeats give the counts checked in the
		/// library, e.g. 88 twice gives "88|2" and 94 three times gives "94|3".
		/// </summary>
		private const string StarterDeck = "88,88,94,94,94,2,2,15,15,86,86,86,36,36,36,10,10,10,61,61,13,13,13,7,7,";

		[Fact]
		public void FirstStartShowsTitleAndWritesStarterLibraryAndDeck()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string output = run.Play("Intro", "show");
				Assert.Contains("scene: Intro", output);
				Assert.Contains("clickable: Clear Save", output);
				Assert.Contains("clickable: Unlock All", output);
				Assert.DoesNotContain("Error", output);
				// Adds the count after '|' on every library line. The total must be 25, the size
				// of the starter deck.
				Assert.Equal(25, run.SaveFile("Library.txt").Split('\n').Where(l => l.Contains('|')).Sum(l => int.Parse(l.Split('|')[1])));
				// Strips carriage returns so the check does not depend on the platform's line
				// endings.
				Assert.Equal("0\n" + StarterDeck + "\n", run.SaveFile("Deck_1.txt").Replace("\r", ""));
			}
		}

		[Fact]
		public void ClickOnEmptySpaceLeadsANewProfileToCreateProfile()
		{
			using (ExampleRun run = new ExampleRun())
			{
				Assert.Contains("scene: CreateProfile", run.Play("Intro", "click"));
			}
		}

		[Fact]
		public void ClickOnEmptySpaceLeadsACreatedProfileHome()
		{
			using (ExampleRun run = new ExampleRun())
			{
				// Marks the profile as created, so the click must skip the CreateProfile scene.
				run.WriteSaveFile("Profile.txt", "ProfileCreated|100\n");
				string output = run.Play("Intro", "click");
				Assert.Contains("scene: Home2", output);
				Assert.DoesNotContain("CreateProfile", output);
			}
		}

		[Fact]
		public void ClearSaveRewritesTheStarterLibrary()
		{
			using (ExampleRun run = new ExampleRun())
			{
				// Seeds card 150, which is not in the starter deck, so a leftover "150|" would
				// show that Clear Save kept old data.
				run.WriteSaveFile("Library.txt", "150|4\n");
				run.Play("Intro", "click Clear Save");
				string library = run.SaveFile("Library.txt");
				Assert.DoesNotContain("150|", library);
				Assert.Contains("88|2", library);
				Assert.Contains("94|3", library);
			}
		}
	}

	[Collection("Engine")]
	public class TitleInGameTests
	{
		[Fact]
		public void UnlockAllGivesTenOfEveryCardAndRichGold()
		{
			InGame.Open("Intro");
			InGame.Do("click Unlock All");
			// Covers ids 0 to 186, which is 187 cards, each expected at 10.
			Assert.All(Enumerable.Range(0, 187), id => Assert.Equal(10, Library.Collection[id]));
			Assert.Equal(4999, Profile.Variables["Gold"]);
			// Resets the shared static state so later engine tests start clean.
			Profile.Reset();
			Library.Reset();
		}

		[Fact]
		public void ServicesAreMadeOnceAndTheScreenFadesIn()
		{
			InGame.Open("Intro");
			Library library = Library.Collection;
			InGame.Open("Intro");
			// Opening Intro a second time must reuse the same Library rather than create another.
			Assert.Same(library, Library.Collection);
			Assert.Single(Engine.ActiveObjects(), go => go.name == "Services");
			Assert.Single(Engine.ActiveObjects(), go => go.name == "Library(Clone)");
			Transform fader = Camera.main.transform.FindChild("Fader");
			// Every child of the fader must have x scale 0, meaning the screen has faded in.
			Assert.All(Enumerable.Range(0, fader.childCount), i => Assert.Equal(0f, fader.GetChild(i).localScale.x));
		}

		[Fact]
		public void SavedFilesReadBackInTheirFormats()
		{
			InGame.Open("Intro");
			Profile.Variables["Gold"] = 321;
			Profile.Variables.SetString("Note", "two\nlines");
			Library.Collection[140] = 2;
			Quests.Log["ResultClerk"] = 2;
			Services.Save();
			Assert.True(Engine.ActiveObjects().Find(go => go.name == "Save Icon").renderer.enabled);
			// Clears memory first, so the values checked below can only have come back from the
			// files.
			Profile.Clear();
			Quests.Clear();
			Library.Replace(new System.Collections.Generic.List<Library.Entry>());
			Profile.Load(File.ReadAllLines(Path.Combine(InGame.SaveFolder, "Profile.txt")));
			Library.Load(File.ReadAllLines(Path.Combine(InGame.SaveFolder, "Library.txt")));
			Quests.Load(File.ReadAllLines(Path.Combine(InGame.SaveFolder, "Quests.txt")));
			// The newline inside the saved string appears in the file as '|'.
			Assert.Contains("Note||two|lines", File.ReadAllText(Path.Combine(InGame.SaveFolder, "Profile.txt")));
			Assert.Equal(321, Profile.Variables["Gold"]);
			Assert.Equal("two\nlines", Profile.Variables.GetString("Note"));
			Assert.Equal(2, Library.Collection[140]);
			Assert.Equal(2, Quests.Log["ResultClerk"]);
		}

		[Fact]
		public void ProfileNameKeepsLettersAndDigitsOnly()
		{
			InGame.Open("Intro");
			Profile.Variables["NameCharacter0"] = 0;
			Assert.Equal("CardPlaya", Profile.Name);
			"A-b 9".Select((c, i) => Profile.Variables["NameCharacter" + i] = c).ToList();
			Assert.Equal("Ab9", Profile.Name);
			Profile.Variables["NameCharacter0"] = '-';
			Profile.Variables["NameCharacter1"] = 0;
			// With '-' first and a 0 right after it, no letter or digit remains.
			Assert.Equal("Corrupted", Profile.Name);
		}

		[Fact]
		public void LibraryRemoveNeverGoesBelowZero()
		{
			InGame.Open("Intro");
			Library.Collection.Add(170);
			// 1 + 2 gives 3. Removing 1 gives 2, and removing 5 stops at 0 and drops the card from
			// Unlocked.
			Library.Collection.Add(170, 2);
			Assert.Equal(3, Library.Collection[170]);
			Library.Collection.Remove(170);
			Assert.Equal(2, Library.Collection[170]);
			Library.Collection.Remove(170, 5);
			Assert.Equal(0, Library.Collection[170]);
			Assert.DoesNotContain(170, Library.Unlocked);
		}

		[Fact]
		public void OnlyCardsOfACombinationCanBeCombined()
		{
			CardData data = Parts.CardData;
			Assert.True(data.CanBeCombined(7));
			Assert.False(data.CanBeCombined(150));
		}
	}
}
