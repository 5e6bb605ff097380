/*
 * Pins down the collection extensions Swap, ForEach and Reduce: the order of visits, the indexes
 * paired with items, and when Reduce stops folding.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Easily.Utils.Tests {

  public class CollectionUtilsTests {

    [Fact]
    public void SwapExchangesTwoItems() {
      IList<int> list = new List<int> { 1, 2, 3 };
      list.Swap(0, 2);
      Assert.Equal(new[] { 3, 2, 1 }, list);
    }

    [Fact]
    public void ForEachVisitsEachItemWithOrWithoutItsIndex() {
      IList<string> list = new[] { "a", "b" };
      // This has the static type IEnumerable, so the calls on it use the sequence overloads of
      // ForEach and not the IList ones.
      IEnumerable<string> sequence = list.Select(s => s);
      var seen = new List<string>();
      list.ForEach(seen.Add);
      list.ForEach((i, s) => seen.Add(i + s));
      sequence.ForEach(seen.Add);
      sequence.ForEach((i, s) => seen.Add(i + s));
      Assert.Equal(new[] { "a", "b", "0a", "1b", "a", "b", "0a", "1b" }, seen);
    }

    [Fact]
    public void ForEachOverAListReadsCountOnce() {
      IList<int> list = new List<int> { 1, 2 };
      var seen = new List<int>();
      // The first visit grows the list to three items. Passing means ForEach used the Count read
      // at the start and did not fail on the change.
      list.ForEach(i => {
        seen.Add(i);
        if (list.Count < 3)
          list.Add(3);
      });
      Assert.Equal(new[] { 1, 2 }, seen);
    }

    [Fact]
    public void ReduceFoldsWhileThePredicateHolds() {
      // Running sums are 1, 3 and 6, all below 10, so the fold uses every item.
      Assert.Equal(6, new[] { 1, 2, 3 }.Reduce(0, (r, i) => r + i, r => r < 10));
    }

    [Fact]
    public void ReduceReturnsTheLastPassingResultAndTheUntestedSeedForAnEmptySequence() {
      // 1 and 3 pass, but 6 fails the predicate, so the result is 3, the last sum that passed.
      Assert.Equal(3, new[] { 1, 2, 3 }.Reduce(0, (r, i) => r + i, r => r < 4));
      // With no items, the seed 7 comes back even though the predicate rejects everything, so the
      // seed is never tested.
      Assert.Equal(7, new int[0].Reduce(7, (r, i) => r + i, r => false));
    }

  }

}
