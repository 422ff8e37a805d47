using Xunit;

namespace Tests
{
	public class RuleTests
	{
		private static CardData.ArrowsObj Arrows(params int[] set)
		{
			bool[] array = new bool[8];
			foreach (int i in set)
			{
				array[i] = true;
			}
			return CardData.ArrowsObj.FromArray(array);
		}

		[Fact]
		public void ArrowSetsAddSubtractCountAndSort()
		{
			CardData.ArrowsObj up = Arrows(0);
			CardData.ArrowsObj upAndDown = Arrows(0, 4);
			Assert.Equal(new[] { true, false, false, false, true, false, false, false }, (up + Arrows(4)).ToArray());
			Assert.Equal(Arrows(4).ToArray(), (upAndDown - up).ToArray());
			Assert.Equal(2, upAndDown.Count());
			Assert.Equal(0, Arrows().Count());
			Assert.True(up.SortVal() > Arrows(1, 2, 3, 4, 5, 6, 7).SortVal());
			Assert.Equal((1 << 8) | (1 << 4), upAndDown.SortVal());
		}

		[Fact]
		public void MultidimensionalArrayIndexesRowMajor()
		{
			MultidimensionalArray<int> array = new MultidimensionalArray<int>(new[] { 2, 3, 4 });
			array.Set(new[] { 1, 2, 3 }, 7);
			array.Set(new[] { 0, 0, 1 }, 5);
			Assert.Equal(7, array.Get(new[] { 1, 2, 3 }));
			Assert.Equal(5, array.Get(new[] { 0, 0, 1 }));
			Assert.Equal(0, array.Get(new[] { 1, 0, 0 }));
		}
	}
}
