/*
 * Equality comparer that treats key/value pairs as equal when their string keys match ignoring
 * case; values are ignored.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo
{
    public class KeyStringComparer<TValue> : IEqualityComparer<KeyValuePair<string, TValue>>
    {
        StringComparer comparer;

        public KeyStringComparer()
        {
            comparer = StringComparer.OrdinalIgnoreCase;
        }

        #region IEqualityComparer implementation

        /// <summary>
        /// ("Id", 1) and ("ID", 2) compare as equal.
        /// </summary>
        public bool Equals(KeyValuePair<string, TValue> x, KeyValuePair<string, TValue> y)
        {
            return comparer.Equals(x.Key, y.Key);
        }

        /// <summary>
        /// Uses the same case-insensitive comparer as Equals, so pairs that compare equal also hash
        /// equally.
        /// </summary>
        public int GetHashCode(KeyValuePair<string, TValue> obj)
        {
            return comparer.GetHashCode(obj.Key);
        }
        #endregion
    }
}
