/*
 * Buckets a duration into a coarse analytics label such as "31 to 52 seconds". ToSecondsGroup
 * reserves one bucket for zero or negative, a finer tier up to granularMax, a coarser tier up to
 * max and an open bucket above max, and IsInRange tests each bounds pair and builds its label.
 */
using System;
using System.Security.Cryptography;

namespace NorvoNo
{
    public static class AppCenterExtensions
    {
        /// <summary>
        /// With the defaults, 8 tier groups split 4 and 4: step 30/4 = 7 gives 1-7, 8-14, 15-21,
        /// 22-30, and step 90/4 = 22 gives 31-52, 53-74, 75-96, 97-120.
        /// </summary>
        public static string ToSecondsGroup(this TimeSpan ts, int granularMax = 30, int max = 120, int numberOfGroups = 10)
        {
            if (numberOfGroups < 4)
            {
                throw new ArgumentException("There must be at least 4 groups", nameof(numberOfGroups));
            }

            if (granularMax >= max || granularMax < 1)
            {
                throw new ArgumentException("Two max tiers expected. Adjust granularMax and/or max parameters.");
            }

            // Fractions are floored, so 45.9 seconds becomes 45 and lands in 31 to 52; anything
            // under one second is 0/Negative.
            int seconds = (int)Math.Floor(ts.TotalSeconds);
            string section = null;

            if (seconds <= 0)
            {
                section = "0/Negative";
            }
            else
            {
                // lower and upper bounds per group of numberOfGroups
                int tierNumGroups = numberOfGroups - 2; // leave room for 0/Negative section
                // Odd counts favour the lower tier: 7 tier groups split 4 and 3.
                int lowerTierNumGroups = (int)Math.Ceiling((double)tierNumGroups / 2);

                // lower bounds are granularity
                int lowerTierLowerBounds = granularMax / lowerTierNumGroups;
                for (int i = 0; i < lowerTierNumGroups; i++)
                {
                    int lowerBound = (i * lowerTierLowerBounds) + 1;
                    int upperBound = lowerBound + lowerTierLowerBounds - 1;
                    // Integer division can leave a gap below granularMax, so the last group is
                    // stretched; without it, 29 and 30 would match nothing and be labelled more
                    // than 120 with the defaults.
                    if (i == lowerTierNumGroups - 1 && upperBound < granularMax)
                    {
                        upperBound = granularMax;
                    }

                    if (IsInRange(seconds, lowerBound, upperBound, out section))
                    {
                        break;
                    }
                }

                if (section == null)
                {
                    // upper bounds are (max - granularMax) in reverse
                    int upperTierNumGroups = tierNumGroups - lowerTierNumGroups;
                    int upperTierLowerBounds = upperTierNumGroups == 0 ? 1 : (max - granularMax) / upperTierNumGroups;
                    for (int i = 0; i < upperTierNumGroups; i++)
                    {
                        int lowerBound = granularMax + (i * upperTierLowerBounds) + 1;
                        int upperBound = lowerBound + upperTierLowerBounds - 1;
                        if (i == upperTierNumGroups - 1 && upperBound < max)
                        {
                            upperBound = max;
                        }

                        if (IsInRange(seconds, lowerBound, upperBound, out section))
                        {
                            break;
                        }
                    }

                    if (section == null)
                    {
                        section = $"more than {max}";
                    }
                }
            }

            return $"{section} seconds";
        }

        /// <summary>
        /// A one-value range is labelled with the bare number, e.g. "5" rather than "5 to 5"; on no
        /// match the label is null, which the caller's null checks rely on.
        /// </summary>
        static bool IsInRange(int value, int lower, int upper, out string rangeDescription)
        {
            if (lower == upper && value == lower)
            {
                rangeDescription = value.ToString();
                return true;
            }

            if (value >= lower && value <= upper)
            {
                rangeDescription = $"{lower} to {upper}";
                return true;
            }

            rangeDescription = null;
            return false;
        }
    }
}
