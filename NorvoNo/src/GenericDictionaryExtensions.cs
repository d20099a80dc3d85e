/*
 * Renders a dictionary's entries as one line of text.
 */
using System.Linq;
using System.Collections.Generic;

namespace NorvoNo
{
    public static class GenericDictionaryExtensions
    {

        /// <summary>
        /// A Generic extension to Flatten any string dictionary
        /// </summary>

        public static string ToFlattened<TKey, TValue>(this Dictionary<TKey, TValue> stringDictionary)
        {

            // A null dictionary yields an empty string. Otherwise each entry becomes "[key:value]"
            // in enumeration order, joined with ", ", so {a:1, b:2} gives "[a:1], [b:2]".
            if (stringDictionary != null)
            {

                return string.Join(", ", stringDictionary.Select(x => $"[{x.Key}:{x.Value}]").ToArray());

            }

            else
            {

                return string.Empty;

            }
        }
    }


}
