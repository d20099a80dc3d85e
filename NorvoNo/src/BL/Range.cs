using System;

namespace NorvoNo.BL
{
    /// <summary>
    /// Holds a Start and End pair of any type; neither constructor checks their order.
    /// </summary>
    public class Range<T>
    {
        public Range() { }

        public Range(T start, T end)
        {
            Start = start;
            End = end;
        }

        public T Start { get; set; }

        public T End { get; set; }
    }
}
