/*
 * Animates a T from start to end, calling update along the way and complete at the end.
 */
using System;

namespace NorvoNo.UI
{
    public interface IValueAnimator<T>
    {
        void Animate(Action<T> update, Action complete, T start, T end);

        int Duration { get; set; }
    }
}
