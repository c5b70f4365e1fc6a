/*
 * Checks the SupportClass set, collection and array helpers by their visible results. These
 * include duplicate removal, the independence of a clone, the element order returned by ToArray,
 * cases with empty input, and filling a range of an array.
 */
using Xunit;

namespace symmetry.Tests
{
    public class SupportClassTests
    {
        [Fact]
        public void TheSetKeepsEachElementOnceAndItsCloneApart()
        {
            // Both set types drop the second "a", so three inputs give a count of 2.
            SupportClass.HashSetSupport set = new SupportClass.HashSetSupport(new[] { "a", "b", "a" });
            Assert.Equal(2, set.Count);
            Assert.Equal(2, new SupportClass.SetSupport(new[] { "a", "b", "a" }).Count);

            // After cloning, each copy changes on its own: "a" removed from the set stays in the
            // clone, and "c" added to the clone never reaches the set.
            SupportClass.HashSetSupport clone = (SupportClass.HashSetSupport)set.HashSetClone();
            clone.Add("c");
            set.Remove("a");
            Assert.Equal(new object[] { "b" }, set.ToArray());
            Assert.Equal(new object[] { "a", "b", "c" }, clone.ToArray());

            // AddAll is expected to return true because "d" is new, although "b" is already there.
            // ToArray given a zero-length array still returns both elements.
            Assert.True(set.AddAll(new[] { "d", "b" }));
            Assert.True(set.ContainsAll(new string[0]));
            Assert.Equal(new object[] { "b", "d" }, set.ToArray(new object[0]));
        }

        [Fact]
        public void TheCollectionContainsAnEmptyCollectionAndGrowsATooShortArray()
        {
            SupportClass.CollectionSupport c = SupportClass.CollectionSupport.ToCollectionSupport(new object[] { 1, 2 });

            Assert.True(c.ContainsAll(new object[0]));
            Assert.Equal(new object[] { 1, 2 }, c.ToArray(new object[0]));
        }

        [Fact]
        public void ArraysCompareWithNullsAndFillWithAnyValue()
        {
            Assert.True(SupportClass.ArraysSupport.IsArrayEqual(new object[] { null, 1 }, new object[] { null, 1 }));
            Assert.False(SupportClass.ArraysSupport.IsArrayEqual(new object[] { null, 1 }, new object[] { 2, 1 }));

            SupportClass.ArraysSupport.FillArray(new int[0], 1);
            object[] things = new object[2];
            ForceItem value = new ForceItem();
            SupportClass.ArraysSupport.FillArray(things, value);
            Assert.Same(value, things[1]);
            SupportClass.ArraysSupport.FillArray(things, null);
            Assert.Equal(new object[] { null, null }, things);
            double[] numbers = new double[3];
            // Fills from index 1 up to but not including index 3 with 5, so index 0 keeps its
            // default 0.
            SupportClass.ArraysSupport.FillArray(numbers, 1, 3, 5);
            Assert.Equal(new[] { 0.0, 5, 5 }, numbers);
        }
    }
}
