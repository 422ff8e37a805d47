/*
 * Drives the Card Shop and Board Shop screens in child runs. Most tests seed Profile.txt gold and
 * Library.txt lines of card|count, then type commands with a show after each state of interest.
 * They compare the names Shown pulls from each show with the printed counts, prices and gold and
 * with the saved files. A purchase is a drag onto a drop area. Lists scroll by buttons, wheel or
 * knob.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	public class ShopTests
	{
		// The card names LIST ("Library" or "Shop") shows at each "show", in card order, comma-separated.
		private static string[] Shown(string output, string list)
		{
			// Skip(1) drops the text before the first show, and each later part becomes one
			// comma-joined string. \d matches a single digit, so only Card 1 to Card 9 are read.
			return output.Split("> show").Skip(1)
				.Select(part => string.Join(",", Regex.Matches(part, "Card Shop/" + list + @"/Card \d/Name = (.*)").Select(m => m.Groups[1].Value.Trim())))
				.ToArray();
		}

		private static string CardShop(string profile, string library, params string[] commands)
		{
			// The run is disposed once the output string is in hand, so callers of this helper
			// cannot read the save files back.
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Profile.txt", profile);
				run.WriteSaveFile("Library.txt", library);
				return run.Play("Card Shop", commands);
			}
		}

		[Fact]
		public void LibraryListsOwnedCountsAndShopPricesItsCommonsAndUncommons()
		{
			// The library lists all three owned cards and the shop only the first two; shop card
			// 2, Quiet Ghost, costs 165g.
			string output = CardShop("Gold|120\n", "88|2\n20|1\n3|1\n", "show");
			Assert.Equal("Grumpy Dragon,Quiet Ghost,Odd Crab", Shown(output, "Library")[0]);
			Assert.Equal("Grumpy Dragon,Quiet Ghost", Shown(output, "Shop")[0]);
			Assert.Contains("Library/Card 1/Multiples = x2", output);
			Assert.Contains("Library/Card 3/Multiples = x1", output);
			Assert.Contains("Shop/Card 2/Multiples = 165g", output);
			Assert.Contains("Gold/Amount = 120", output);
		}

		[Fact]
		public void LibrarySortModeCyclesThroughEachOrder()
		{
			string[] click = { "click Library Sort Mode", "show" };
			// One show at the start, then five click-and-show pairs, give six lists; the fifth
			// click returns to the first order.
			string output = CardShop("", "0|1\n1|2\n7|3\n", new[] { "show" }.Concat(Enumerable.Repeat(click, 5).SelectMany(c => c)).ToArray());
			Assert.Equal(new[]
			{
				"Lucky Wizard,Eager Cactus,Plucky Bard",
				"Plucky Bard,Eager Cactus,Lucky Wizard",
				"Plucky Bard,Lucky Wizard,Eager Cactus",
				"Lucky Wizard,Plucky Bard,Eager Cactus",
				"Eager Cactus,Plucky Bard,Lucky Wizard",
				"Lucky Wizard,Eager Cactus,Plucky Bard"
			}, Shown(output, "Library"));
			// Every show prints the mode label once, so the six labels line up with the six lists.
			Assert.Equal(new[] { "Value", "Rarity", "Arrows", "Duplicates", "Icons", "Value" },
				Regex.Matches(output, "Library Sort Mode = (.*)").Select(m => m.Groups[1].Value.Trim()));
		}

		[Fact]
		public void ShopSortModeSkipsDuplicates()
		{
			// After two clicks the shop sorts by Arrows, matching the library's third list. The
			// next click gives the library's Value order rather than its Duplicates order.
			string output = CardShop("", "0|1\n1|2\n7|3\n", "click Shop Sort Mode", "click Shop Sort Mode", "show", "click Shop Sort Mode", "show");
			Assert.Equal(new[] { "Plucky Bard,Lucky Wizard,Eager Cactus", "Lucky Wizard,Eager Cactus,Plucky Bard" }, Shown(output, "Shop"));
			Assert.Contains("Shop Sort Mode = Arrows", output);
		}

		// The starter library: ten cards, four rows, so one step of scrolling; the shop lists the same cards.
		[Fact]
		public void SliderButtonsWheelAndKnobScroll()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string output = run.Play("Card Shop", "show", "click Library Slider/Down", "show", "scroll Library/Scroll Area up", "show",
					"drag Library Slider/Knob Library Slider/Down", "show", "scroll Shop/Scroll Area down", "show");
				string[] shown = Shown(output, "Library");
				// One Down step moves one row of three cards, so the second list starts with the
				// first list's fourth name.
				Assert.StartsWith(string.Join(",", shown[0].Split(',').Skip(3)), shown[1]);
				Assert.Equal(new[] { shown[0], shown[1], shown[0], shown[1], shown[1] }, shown);
				// Skip(3) keeps the last two shop lists: before and after the wheel scrolls the
				// shop down.
				Assert.Equal(new[] { shown[0], shown[1] }, Shown(output, "Shop").Skip(3));
			}
		}

		[Fact]
		public void ScrollingPastTheEndsStopsAtTheFirstAndLastRow()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string[] shown = Shown(run.Play("Card Shop", "show", "click Library Slider/Up", "show",
					"click Library Slider/Down", "click Library Slider/Down", "click Library Slider/Down", "show", "click Library Slider/Up", "show"), "Library");
				Assert.Equal(shown[0], shown[1]);
				// Ten cards at three per row: one row down shows cards 4 to 10, seven names, and
				// further Down clicks stay there.
				Assert.Equal(7, shown[2].Split(',').Length);
				Assert.Equal(shown[0], shown[3]);
			}
		}

		[Fact]
		public void BuyingWithExactlyEnoughGoldAddsTheCardAndBackSaves()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Profile.txt", "Gold|26\n");
				run.WriteSaveFile("Library.txt", "88|2\n");
				// Gold 26 equals the card's 26g price, so buying leaves 0 gold and the shop still
				// offers the card.
				string output = run.Play("Card Shop", "drag Shop/Card 1 Drop Area", "show", "click Back");
				Assert.Contains("Library/Card 1/Multiples = x3", output);
				Assert.Contains("Gold/Amount = 0", output);
				Assert.Contains("Shop/Card 1/Name = Grumpy Dragon", output);
				Assert.Contains("'Map'", output);
				Assert.Contains("88|3", run.SaveFile("Library.txt"));
				Assert.Contains("Gold|0", run.SaveFile("Profile.txt"));
			}
		}

		[Fact]
		public void BuyingWithTooLittleGoldShowsNoMoneyAndEscapeSaves()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Profile.txt", "Gold|25\n");
				run.WriteSaveFile("Library.txt", "88|2\n");
				string output = run.Play("Card Shop", "drag Shop/Card 1 Drop Area", "show", "press Escape");
				Assert.Contains("You don't have enough gold.", output);
				Assert.Contains("Library/Card 1/Multiples = x2", output);
				Assert.Contains("Gold/Amount = 25", output);
				Assert.Contains("Shop/Card 1/Name = Grumpy Dragon", output);
				Assert.Contains("'Map'", output);
				Assert.Contains("88|2", run.SaveFile("Library.txt"));
				Assert.Contains("Gold|25", run.SaveFile("Profile.txt"));
			}
		}

		[Fact]
		public void TapZoomsACardAndMoreInfoShowsItsDetails()
		{
			// A click on a library card zooms it as Dragged, and a bare click closes it. More Info
			// on a shop card shows its name and 26g value until the next click.
			string output = CardShop("", "88|2\n20|1\n", "click Library/Card 2", "show", "click", "click Shop/Card 1", "click More Info", "show", "click", "show");
			string[] parts = output.Split("> show");
			Assert.Contains("Dragged/Name = Quiet Ghost", parts[1]);
			Assert.Contains("Card Info/Name = Grumpy Dragon", parts[2]);
			Assert.Contains("Card Info/Value = 26g", parts[2]);
			Assert.DoesNotContain("Card Info", parts[3]);
			Assert.DoesNotContain("Dragged", parts[3]);
			Assert.Equal("Grumpy Dragon,Quiet Ghost", Shown(output, "Shop")[2]);
		}

		[Fact]
		public void RightClickFindsTheCardInTheOtherList()
		{
			using (ExampleRun run = new ExampleRun())
			{
				string output = run.Play("Card Shop", "show", "rclick Library/Card 9", "show");
				string ninth = Shown(output, "Library")[0].Split(',')[8];
				// Right-clicking library card 9 scrolls the shop by one row of three, so the same
				// card appears as the sixth shop entry.
				Assert.Equal(ninth, Shown(output, "Shop")[1].Split(',')[5]);
			}
		}

		[Fact]
		public void BoardShopCyclesBoardsWithNamesAndPrices()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Profile.txt", "UnlockedBoard2|100\n");
				// The screen opens on Green Felt. Left shows Royal Velvet, and two Rights from
				// there show Stone Table, marked Sold.
				string output = run.Play("Board Shop", "show", "click Left", "show", "click Right", "click Right", "show");
				string[] parts = output.Split("> show");
				Assert.Contains("Name = Green Felt", parts[1]);
				Assert.Contains("Price = 250", parts[1]);
				Assert.Contains("Name = Royal Velvet", parts[2]);
				Assert.Contains("Price = 2500", parts[2]);
				Assert.Contains("Name = Stone Table", parts[3]);
				Assert.Contains("Price = Sold", parts[3]);
			}
		}

		[Fact]
		public void BoardBoughtWithExactlyEnoughGoldAfterYesNotNo()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Profile.txt", "Gold|250\n");
				// Button 2 declines and leaves price and gold as they were. Button 1 accepts,
				// spending exactly 250 and saving UnlockedBoard1.
				string output = run.Play("Board Shop", "click Board", "show", "click Button 2", "show", "click Board", "click Button 1", "show", "click Back");
				string[] parts = output.Split("> show");
				Assert.Contains("Message = Buy this board?", parts[1]);
				Assert.Contains("Price = 250", parts[2]);
				Assert.Contains("Gold/Amount = 250", parts[2]);
				Assert.Contains("Price = Sold", parts[3]);
				Assert.Contains("Gold/Amount = 0", parts[3]);
				Assert.Contains("'Map'", parts[3]);
				Assert.Contains("UnlockedBoard1|100", run.SaveFile("Profile.txt"));
				Assert.Contains("Gold|0", run.SaveFile("Profile.txt"));
			}
		}

		[Fact]
		public void BoardWithTooLittleGoldShowsNoMoney()
		{
			using (ExampleRun run = new ExampleRun())
			{
				run.WriteSaveFile("Profile.txt", "Gold|249\n");
				// With 249 gold, one short, the purchase stops at the gold message and never asks
				// for confirmation.
				string output = run.Play("Board Shop", "click Board", "show");
				Assert.Contains("You don't have enough gold.", output);
				Assert.DoesNotContain("Buy this board?", output);
			}
		}
	}
}
