/*
 * Passes an action on to the base throttler only when its criterion differs from the last one
 * passed.
 */
using System;

namespace NorvoNo
{
    public class ConditionalActionThrottler<T> : ActionThrottler where T : struct
    {
        private T previousCriterion;

        public void Throttle(Action action, T criterion, double interval = DefaultThrottleInterval)
        {
            // previousCriterion starts as default(T), so a first call with that value is dropped.
            if (!criterion.Equals(previousCriterion))
            {
                previousCriterion = criterion;
                Throttle(action, interval);
            }
        }
    }
}
