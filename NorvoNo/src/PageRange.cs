/*
 * A value type for one page of a list, an offset and a limit, equal when both fields match.
 */
using System;

namespace NorvoNo
{
    public struct PageRange : IEquatable<PageRange>
    {
        public int Offset { get; set; }

        public int Limit { get; set; }

        public PageRange(int offset, int limit)
        {
            Offset = offset;
            Limit = limit;
        }

        public override bool Equals(object obj)
        {
            if (obj is PageRange pageRangeObj)
                return Equals(pageRangeObj);

            return false;
        }

        public bool Equals(PageRange other) => Offset == other.Offset &&
                                               Limit == other.Limit;

        public override int GetHashCode() => (Offset, Limit).GetHashCode();

        public static bool operator ==(PageRange left, PageRange right) => left.Equals(right);

        public static bool operator !=(PageRange left, PageRange right) => !(left == right);

        /// <summary>
        /// Empty is the sentinel (-1, -1), and IsEmpty is true only when both fields are -1, so
        /// (-1, 10) and the default (0, 0) are not empty.
        /// </summary>
        public bool IsEmpty => Offset == -1 && Limit == -1;
        public static PageRange Empty => new PageRange(-1, -1);

        public override string ToString()
        {
            return $"Offset = {Offset}, Limit = {Limit}";
        }
    }
}
