/*
 * Stores a date as a relative rule (a unit, a count of units, and whether the start or the end of
 * the range is meant) and works out the actual date only when Date is read, so a serialized filter
 * stays relative to the day it is used. Localized text for the rule and for combine operations
 * comes from resource keys built from enum names. Reading Date depends on the test date override,
 * the clock and, for weeks, the user's first day of week.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NorvoNo;
using Newtonsoft.Json;
using NorvoNo.Glider;

namespace NorvoNo
{
    public static class CombineOperationExtensions
    {
        public static String ToLocalized(this CombineOperation operation)
        {
            // The key is "Filter" followed by the enum value's name.
            return ("Filter" + operation.ToString()).ToLocalized();
        }
    }
    /// <summary>
    /// A datetime where the date part will be calculated automatically on first usage instead of when it was created
    /// This allows to serialize/deserialize and still have correct values
    /// </summary>
    [Serializable]
    public class CurrentDateOffset
    {
        /// <summary>
        /// The parameterless constructor lets serializers create an instance and fill in the
        /// properties afterwards.
        /// </summary>
        public CurrentDateOffset()
        {
        }

        public CurrentDateOffset(DateUnit unit, int offset, DateRangePosition rangePosition, DateTimeKind kind)
        {
            this.Unit = unit;
            this.Offset = offset;
            this.RangePosition = rangePosition;
            this.Kind = kind;
        }

        public DateUnit Unit { get; set; }

        public int Offset { get; set; }
        public DateRangePosition RangePosition { get; set; }
        public DateTimeKind Kind { get; set; }

        public DateTime Date
        {
            get
            {
                DateTime? dateNow = Testing.UnitTestEnvironment.DateNow;
                // A test override, when set, replaces today's local midnight and keeps its own
                // time of day. For Utc kind, the local result is then converted to universal time.
                DateTime dest = OffsetDate(dateNow.HasValue ? dateNow.GetValueOrDefault() : DateTime.Now.Date);
                if (Kind == DateTimeKind.Utc)
                    dest = dest.ToUniversalTime();
                return dest;
            }
        }

        public CurrentDateOffset Copy()
        {
            return new CurrentDateOffset()
            {
                Unit = this.Unit,
                Offset = this.Offset,
                RangePosition = this.RangePosition,
                Kind = this.Kind
            };
        }

        /// <summary>
        /// Returns a new instance and leaves this one unchanged.
        /// </summary>
        public CurrentDateOffset ChangeRange(DateRangePosition newRangePosition)
        {
            return new CurrentDateOffset(this.Unit, this.Offset, newRangePosition, this.Kind);
        }

        /// <summary>
        /// First moves dateNow to the start of its current day, week, month, quarter or year, or
        /// with End to the start of the next one. It then shifts by Offset units and, for End,
        /// steps back one millisecond so the result is the last instant of the target period. A
        /// unit not handled below leaves dateNow unshifted.
        /// </summary>
        public DateTime OffsetDate(DateTime dateNow)
        {
            DateTime startOfCurrent = dateNow;
            // Days per unit for fixed-length units; it stays 0 for month-based units, which are
            // summed month by month below.
            int multiplier = 0;
            switch (Unit)
            {
                case DateUnit.Day:
                    startOfCurrent = dateNow.Date;
                    if (RangePosition == DateRangePosition.End)
                        startOfCurrent = startOfCurrent.AddHours(24);

                    multiplier = 1;
                    break;
                case DateUnit.Week:
                    startOfCurrent = DateTools.GetWeekStart(dateNow.Date, AlrivanServices.UserSettings.FirstDayOfWeek);
                    if (RangePosition == DateRangePosition.End)
                        startOfCurrent = startOfCurrent.AddDays(7);
                    
                    multiplier = 7;
                    break;
                case DateUnit.Month:
                    startOfCurrent = new DateTime(dateNow.Year, dateNow.Month, 1, 0, 0, 0, 0, dateNow.Kind);

                    // Adding this month's length reaches the first day of the next month.
                    if (RangePosition == DateRangePosition.End)
                        startOfCurrent = startOfCurrent.AddDays(DateTime.DaysInMonth(dateNow.Year, dateNow.Month));
                    break;
                case DateUnit.Quarter:
                    startOfCurrent = new DateTime(dateNow.Year, GetFirstMonthInQuarter(dateNow.Month), 1, 0, 0, 0, 0, dateNow.Kind);

                    if (RangePosition == DateRangePosition.End)
                        startOfCurrent = startOfCurrent.AddMonths(3);
                    break;
                case DateUnit.Year:
                    startOfCurrent = new DateTime(dateNow.Year, 1, 1, 0, 0, 0, 0, dateNow.Kind);
                    if (RangePosition == DateRangePosition.End)
                        startOfCurrent = startOfCurrent.AddYears(1);
                    break;
            }
            int daysDelta = 0;

            if (multiplier != 0)
            {
                daysDelta = multiplier * Offset;
            }
            else if ((Unit == DateUnit.Month) || (Unit == DateUnit.Year) || (Unit == DateUnit.Quarter))
            {
                // calculate days in months
                int year = startOfCurrent.Year;
                int month = startOfCurrent.Month;
                int monthsInOffset = 0;
                switch (Unit)
                {
                    case DateUnit.Month:
                        monthsInOffset = Offset;
                        break;
                    case DateUnit.Quarter:
                        monthsInOffset = 3 * Offset;
                        break;
                    case DateUnit.Year:
                        monthsInOffset = 12 * Offset;
                        break;
                    default:
                        throw new NotImplementedException(String.Format("{0} is not supported here", Unit));
                }
                // Walks one month per step, adding each month's length going forward or
                // subtracting the previous month's length going back. With Unit Month, Offset 1,
                // End and dateNow 15 Jan 2023, the start is 1 Feb. February's 28 days then give 1
                // Mar, and the final millisecond step gives 28 Feb 23:59:59.999.
                for (int i = 0; i < Math.Abs(monthsInOffset); i++)
                {
                    if (Offset < 0)
                    {
                        month--;
                        if (month < 1)
                        {
                            month = 12;
                            year--;
                        }
                    }
                    int daysInMonth = DateTime.DaysInMonth(year, month);
                    if (Offset > 0)
                        daysDelta += daysInMonth;
                    else
                        daysDelta -= daysInMonth;
                    if (Offset > 0)
                    {
                        month++;
                        if (month > 12)
                        {
                            year++;
                            month = 1;
                        }
                    }
                }
            }

            DateTime startOfDelta = startOfCurrent.AddDays(daysDelta);
            if (RangePosition == DateRangePosition.End)
                startOfDelta = startOfDelta.AddMilliseconds(-1);
            return startOfDelta;

        }

        private static int GetFirstMonthInQuarter(int month)
        {
            // For month 8, (8 - 1) % 3 is 1, which gives 7.
            return month - ((month - 1) % 3);
        }
    }
    public static class CurrentDateOffsetExtensions
    {
        /// <summary>
        /// Builds a key such as DateOffset_WeekNeg2 for Week and -2. When the lookup gives an empty
        /// result or the key itself, DateOffset_WeekNegN is used as a format string filled with 2.
        /// Units without a rule throw ArgumentException.
        /// </summary>
        public static String ToLocalized(this CurrentDateOffset offset)
        {
            string localizationTag = "DateOffset_";
            switch (offset.Unit)
            {
                case DateUnit.Day:
                    localizationTag += "Day";
                    break;
                case DateUnit.Week:
                    localizationTag += "Week";
                    break;
                case DateUnit.Month:
                    localizationTag += "Month";
                    break;
                case DateUnit.Quarter:
                    localizationTag += "Quarter";
                    break;
                case DateUnit.Year:
                    localizationTag += "Year";
                    break;
                default:
                    throw new ArgumentException(String.Format("No localization rules for {0}", offset.Unit));
            }

            if (offset.Offset < 0)
            {
                localizationTag += "Neg";
            }
            String localizationIndex = localizationTag + Math.Abs(offset.Offset);

            var result = localizationIndex.ToLocalized();
            if ((string.IsNullOrEmpty(result)) || (result == localizationIndex))
            {
                localizationIndex = localizationTag + "N";
                result = String.Format(localizationIndex.ToLocalized(), Math.Abs(offset.Offset));
            }
            return result;
        }

    }
}
