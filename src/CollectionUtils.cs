/*
 * Extension helpers over lists and sequences: swapping two elements, index-aware iteration, and a
 * fold that stops early once its accumulator fails a test.
 */
using System;
using System.Collections.Generic;

namespace Easily.Utils {
	public static class CollectionUtils {

    public static void Swap<T>(this IList<T> list, int i1, int i2) {
			T t = list[i1];
			list[i1] = list[i2];
			list[i2] = t;
		}

	  public static void ForEach<T>(this IList<T> list, Action<T> callback) {
    	// The count is read once, so elements a callback appends are not visited.
    	int count = list.Count;
    	for (int i = 0; i < count; ++i)
        callback(list[i]);
	  }

    public static void ForEach<T>(this IList<T> list, Action<int, T> callback) {
      int count = list.Count;
      for (int i = 0; i < count; ++i)
        callback(i, list[i]);
    }

	  public static void ForEach<T>(this IEnumerable<T> list, Action<T> callback) {
      foreach (var t in list)
        callback(t);
    }

    public static void ForEach<T>(this IEnumerable<T> list, Action<int, T> callback) {
      int i = 0;
      foreach (var t in list) {
        callback(i, t);
        ++i;
      }
    }

    /// <summary>
    /// Folds the sequence into seed but stops at the first step whose new value fails predicate,
    /// returning the value from just before it; summing 1, 2, 3 from 0 with predicate r &lt; 4
    /// gives 1, then 3, then 6 fails, so 3 is returned. An empty sequence returns seed unchanged.
    /// </summary>
    public static R Reduce<T, R>(this IEnumerable<T> list, R seed, Func<R, T, R> next, Predicate<R> predicate) {
      var enumerator = list.GetEnumerator();
      while (enumerator.MoveNext()) {
        var prev = seed;
        seed = next(seed, enumerator.Current);
        if (!predicate(seed))
          return prev;
      }
      return seed;
    }

	}

}
