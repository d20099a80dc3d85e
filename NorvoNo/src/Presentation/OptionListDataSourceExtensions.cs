/*
 * Adds lookups from key to text and a grouping test on top of any IOptionListDataSource, built on
 * GetPosition and GetValueWhenSelected.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo.Presentation
{
    public static class OptionListDataSourceExtensions
    {
        /// <summary>
        /// Returns null when the key is not found, which GetPosition reports as (-1, -1).
        /// </summary>
        public static string GetValueFromKey<TKey>(this IOptionListDataSource<TKey> optionListDataSource, TKey key)
        {
            var position = optionListDataSource.GetPosition(key);
            if (position.Item1 >= 0 && position.Item2 >= 0)
            {
                return optionListDataSource.GetValueWhenSelected(position.Item1, position.Item2);
            }
            return null;
        }
        
        /// <summary>
        /// Skips unknown keys and joins the text of found ones with commas in the order of keys;
        /// for example, keys [2, 9, 5] with 9 missing give "two,five". Null or empty keys, or keys
        /// that are all unknown, give null.
        /// </summary>
        public static string GetValueFromKey<TKey>(this IOptionListDataSource<TKey> optionListDataSource, IEnumerable<TKey> keys)
        {
            var results = new List<string>();
            if (keys != null && keys.Any())
            {
                foreach (var key in keys)
                {
                    var position = optionListDataSource.GetPosition(key);
                    if (position.Item1 >= 0 && position.Item2 >= 0)
                    {
                        results.Add(optionListDataSource.GetValueWhenSelected(position.Item1, position.Item2));
                    }
                }
            }
            if (results.Any())
            {
                return string.Join(",", results);
            }
            return null;
        }

        public static bool HasGroups<TKey>(this IOptionListDataSource<TKey> optionListDataSource)
        {
            // Ungrouped sources report a GroupCount of -1.
            return (optionListDataSource.GroupCount != -1);
        }
    }
}
