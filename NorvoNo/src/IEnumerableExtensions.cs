/*
 * Sequence helpers for finding and renaming duplicates, indexing, de-duplicating by key, and
 * filtering or reading key/value data. Duplicate detection groups by the element type's default
 * equality. The two ToUnique overloads number repeated text differently: the string one suffixes
 * every copy, and the IAutomatableText one leaves the first copy unchanged. Filter and
 * GetValueFromKey take an untyped IEnumerable that is either a sequence of KeyValuePair<TKey,
 * TValue> or a sequence of ItemsHolder groups, and they descend into each holder's contents; any
 * other shape throws NotImplementedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo
{
    public static class IEnumerableExtensions
    {

        /// <summary>
        /// Method from http://stackoverflow.com/questions/18547354/c-sharp-linq-find-duplicates-in-list
        /// </summary>
        public static bool HasDuplicates<T>(this IEnumerable<T> items)
        {
            // A group with a second element exists exactly when some value repeats, so the result
            // is true for ["a","b","a"] and false for an empty sequence.
            return items.GroupBy(x => x). // group the items together
                         Where(g => g.Skip(1).Any()). // keep groups with more than one item
                         SelectMany(x => x).Any(); // flatten to a single list
        }

        /// <summary>
        /// Returns every occurrence of each repeated value, not one per value, grouped together:
        /// ["a","b","a","c"] gives ["a","a"]. The result is lazy and is evaluated again on each
        /// enumeration.
        /// </summary>
        public static IEnumerable<T> GetDuplicates<T>(this IEnumerable<T> items)
        {
            return items.GroupBy(x => x). // group the items together
                         Where(g => g.Skip(1).Any()). // keep groups with more than one item
                         SelectMany(x => x); // flatten to a single list
        }

        /// <summary>
        /// Appends the duplicate index as "(2)" to the duplicate string items.
        /// Otherwise, attempting to insert into a Dictionary with a Key of type string 
        /// will cause an exception
        /// </summary>
        public static List<string> ToUnique(this IEnumerable<string> inputItems)
        {
            // Works on a copy, so the input sequence is left unchanged.
            var list = inputItems.ToList();
            // Records indexes that already have a suffix. GetDuplicates yields a value once per
            // occurrence, and this list keeps the later passes for that same value from adding a
            // second suffix.
            var changed = new List<int>();
            // For ["x","y","x"], the first "x" pass turns the list into ["x (1)","y","x (2)"]. The
            // second "x" pass then finds nothing left to change.
            foreach (var duplicate in list.GetDuplicates())
            {
                var i = 1;
                for (int x = 0; x < list.Count; x++)
                {
                    if (!changed.Contains(x))
                    {
                        if (list[x] == duplicate)
                        {
                            list[x] += $" ({i})";
                            changed.Add(x);
                            i++;
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Unlike the string overload, the first occurrence keeps its text and only later ones are
        /// numbered from 1: ["a","a","a"] becomes "a", "a (1)", "a (2)". Replaced entries are the
        /// copies returned by CopyWithText, and the counts are keyed by each item's original Text.
        /// </summary>
        public static List<IAutomatableText> ToUnique(this IEnumerable<IAutomatableText> inputItems)
        {
            var list = inputItems.ToList();
            var processedKeys = new Dictionary<string, int>();
            for (int x = 0; x < list.Count; x++)
            {
                var item = list[x];
                if (!processedKeys.ContainsKey(item.Text))
                {
                    processedKeys[item.Text] = 0;
                }
                else
                {
                    processedKeys[item.Text] += 1;
                    list[x] = item.CopyWithText($"{item.Text} ({processedKeys[item.Text]})");
                }
            }
            return list;
        }

        /// <summary>
        /// Keys are zero-based positions, so ["p","q"] becomes {0:"p", 1:"q"}.
        /// </summary>
        public static Dictionary<int, T> ToDictionaryByIndex<T>(this IEnumerable<T> list)
        {
            return list.Select((item, index) => new { item, index })
                   .ToDictionary(
                        x => x.index,
                        x => x.item);
        }

        /// <summary>
        /// Enumerable.ToDictionary throws ArgumentException on a repeated key, so the pairs must
        /// have distinct keys.
        /// </summary>
        public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> keyValuePairs)
        {
            return keyValuePairs.ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Distincts the by. From http://stackoverflow.com/questions/3505485/linq-distinct-operator-not-giving-distinct-results
        /// </summary>
        /// <returns>The by.</returns>
        /// <param name="source">Source.</param>
        /// <param name="keySelector">Key selector.</param>
        /// <typeparam name="TSource">The 1st type parameter.</typeparam>
        /// <typeparam name="TKey">The 2nd type parameter.</typeparam>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>
            (this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // HashSet.Add returns false for a key seen before, so only the first item per key is
            // yielded, in source order. The method is lazy and starts with an empty set on each
            // enumeration.
            var seenKeys = new HashSet<TKey>();
            foreach (var item in source)
            {
                if (seenKeys.Add(keySelector(item)))
                {
                    yield return item;
                }
            }
        }

        public static bool TryGetFirstItem<T>(this IEnumerable<T> source, Func<T, bool> predicate, out T item) where T : class
        {

            // A null source is treated as empty. Any stops at the first match and First scans
            // again from the start, so the predicate runs twice on the elements up to and
            // including that match.
            IEnumerable<T> filteredList = source?.Where(predicate) ?? Enumerable.Empty<T>();

            if (filteredList.Any())
            {
                item = filteredList.First();
                return true;

            }

            // The class constraint allows the out value to be null when nothing matches.
            item = null;
            return false;

        }

        /// <summary>
        /// A null key set turns filtering off and returns the input object itself. Flat key/value
        /// sequences keep only the pairs whose key is in visibleKeys, in their original order.
        /// ItemsHolder sequences are rebuilt with each Header kept and that holder's contents
        /// filtered by the same keys.
        /// </summary>
        public static IEnumerable Filter<TKey, TValue>(this IEnumerable enumerable, IEnumerable<TKey> visibleKeys)
        {
            if (visibleKeys == null)
            {
                return enumerable;
            }

            var listKVs = enumerable as IEnumerable<KeyValuePair<TKey, TValue>>;
            if (listKVs != null)
            {
                var filteredCellItems = new List<KeyValuePair<TKey, TValue>>();
                foreach (var item in listKVs)
                {
                    if (visibleKeys.Contains(item.Key))
                    {
                        filteredCellItems.Add(item);
                    }

                }
                return filteredCellItems;
            }
            else
            {
                var listItems = enumerable as IEnumerable<ItemsHolder>;
                if (listItems != null)
                {
                    var filteredHolders = new List<ItemsHolder>();
                    foreach (var list in listItems)
                    {
                        filteredHolders.Add(new ItemsHolder(list.Header, list.Filter<TKey, TValue>(visibleKeys)));
                    }
                    return filteredHolders;

                }

                throw new NotImplementedException();
            }


        }

        /// <summary>
        /// Null keys give null. Otherwise each key is looked up and the non-empty values are joined
        /// with ", ", so keys without a value are skipped and no match at all yields an empty
        /// string.
        /// </summary>
        public static string GetValueFromKey<TKey, TValue>(this IEnumerable enumerable, IEnumerable keys)
        {
            if (keys == null)
            {
                return null;
            }
            var values = new List<string>();
            foreach (var key in keys)
            {
                var val = GetValueFromKey<TKey, TValue>(enumerable, key);
                if (!string.IsNullOrEmpty(val))
                {
                    values.Add(val);
                }
            }

            return string.Join(", ", values);

        }

        /// <summary>
        /// A missing key makes FirstOrDefault return a default pair, giving null for a
        /// reference-type TValue and that type's default as text, such as "0", for a value type.
        /// Keys arrive as object, which is why the object Equals comparison is used. For
        /// ItemsHolder groups, each holder's KeyValuePair items are searched and the first non-null
        /// value wins.
        /// </summary>
        static string GetValueFromKey<TKey, TValue>(this IEnumerable enumerable, object key)
        {
            var keyValuePairs = enumerable as IEnumerable<KeyValuePair<TKey, TValue>>;
            if (keyValuePairs != null)
            {
                var kv = keyValuePairs.FirstOrDefault(x => Equals(x.Key, key));
                return kv.Value?.ToString();
            }
            else
            {
                var listItems = enumerable as IEnumerable<ItemsHolder>;
                if (listItems != null)
                {
                    foreach (var list in listItems)
                    {
                        var val = GetValueFromKey<TKey, TValue>(list.OfType<KeyValuePair<TKey, TValue>>(), key);
                        if (val != null)
                        {
                            return val;
                        }
                    }
                    return null;

                }
            }

            throw new NotImplementedException();
        }
    }
}
