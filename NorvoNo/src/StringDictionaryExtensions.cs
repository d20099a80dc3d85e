/*
 * Flattens a string dictionary into one semicolon-separated string; null gives an empty string.
 */
using System.Collections.Generic;

namespace NorvoNo
{
    public static class StringDictionaryExtensions
    {
        public static string ToSemicolonSeparatedKeyValueString(this Dictionary<string, string> stringDictionary)
        {
            if (stringDictionary == null)
            {
                return string.Empty;
            }

            // Each pair prints in KeyValuePair's "[key, value]" form, so {a:1, b:2} becomes "[a,
            // 1];[b, 2]", in the dictionary's enumeration order.
            return string.Join(";", stringDictionary);
        }
    }
}
