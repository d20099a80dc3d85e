/*
 * Turns a named relative period such as "this quarter" or "last 3 weeks" into a start/end DateTime
 * range measured from a caller-supplied now, and formats a past timestamp as a date plus a
 * localized "time ago" phrase. DateRangeFromRelativeDate normalizes the text and resolves fixed
 * names in its switch. It hands any other text containing a number to ProcessNDates, which picks
 * the unit by pattern. Both methods use GetQuarterStart, which reads the two static month/quarter
 * tables. Text that matches no name or pattern yields null; GetRelativeDateTimeString does not
 * depend on the range code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NorvoNo.BL;

namespace NorvoNo.Utility
{
    public static class RelativeDateHelper
    {
        /// <summary>
        /// Maps each month number 1–12 to its calendar quarter 1–4. GetQuarterStart indexes it with
        /// DateTime.Month, so all twelve months must be present.
        /// </summary>
        private static readonly Dictionary<int, int> monthToQuarterMapping = new Dictionary<int, int> { { 1, 1 }, { 2, 1 }, { 3, 1 }, { 4, 2 }, { 5, 2 }, { 6, 2 }, { 7, 3 }, { 8, 3 }, { 9, 3 }, { 10, 4 }, { 11, 4 }, { 12, 4 } };
        /// <summary>
        /// Groups the month table by quarter into a range from its first to its last listed month,
        /// e.g. quarter 3 gives 7..9. Only Start is read, by GetQuarterStart.
        /// </summary>
        private static readonly Dictionary<int, Range<int>> quarterToMonth = monthToQuarterMapping.GroupBy(g => g.Value).ToDictionary(g => g.Key, g => new Range<int>(g.First().Key, g.Last().Key));

        /// <summary>
        /// Get for relative date.      
        /// </summary>
        public static Range<DateTime> DateRangeFromRelativeDate(string range, int startOfWeek, DateTime userNow)
        {
            // startOfWeek is 1-based because it is reduced by one and cast to DayOfWeek, so 1
            // means Sunday and 2 Monday. Each end is the first moment after the period, e.g. today
            // runs from midnight to the next midnight.
            if (range == null)
                return null;

            DateTime now = userNow;
            DateTime start, end;

            // Lowercases and strips all whitespace, so "Last Week" and "lastweek" hit the same
            // case. The numeric patterns in ProcessNDates also expect this squeezed form.
            var munged = Regex.Replace(range.ToLower(), @"\s+", "");
            switch (munged)
            {
                case "last24hours":
                    start = now.AddDays(-1);
                    end = now;
                    break;
                case "yesterday":
                    start = now.Date.AddDays(-1);
                    end = now.Date;
                    break;
                case "today":
                    start = now.Date;
                    end = now.Date.AddDays(1);
                    break;
                case "tomorrow":
                    start = now.Date.AddDays(1);
                    end = now.Date.AddDays(2);
                    break;
                case "lastweek":
                    // Steps back seven days before finding the week start, so the result lies in
                    // the previous week whatever weekday today is.
                    start = now.Date.AddDays(-7).StartOfWeek((DayOfWeek)(startOfWeek - 1));
                    end = start.AddDays(7);
                    break;
                case "thisweek":
                    start = now.Date.StartOfWeek((DayOfWeek)(startOfWeek - 1));
                    end = start.AddDays(7);
                    break;
                case "nextweek":
                    start = now.Date.AddDays(7).StartOfWeek((DayOfWeek)(startOfWeek - 1));
                    end = start.AddDays(7);
                    break;
                case "weektodate":
                    // The to-date cases end at the next midnight, so today is included in full.
                    start = now.Date.StartOfWeek((DayOfWeek)(startOfWeek - 1));
                    end = now.Date.AddDays(1);
                    break;
                case "lastmonth":
                    // AddMonths then day 1 handles year rollover, e.g. in January this gives
                    // December 1 of the previous year.
                    var lastMonth = now.AddMonths(-1);
                    start = new DateTime(lastMonth.Year, lastMonth.Month, 1);
                    end = start.AddMonths(1);
                    break;
                case "thismonth":
                    start = new DateTime(now.Year, now.Month, 1);
                    end = start.AddMonths(1);
                    break;
                case "nextmonth":
                    var nextMonth = now.AddMonths(1);
                    start = new DateTime(nextMonth.Year, nextMonth.Month, 1);
                    end = start.AddMonths(1);
                    break;
                case "monthtodate":
                    start = new DateTime(now.Year, now.Month, 1);
                    end = now.Date.AddDays(1);
                    break;
                case "thisquarter":
                    start = GetQuarterStart(now);
                    end = start.AddMonths(3);
                    break;
                case "thisquarterlastyear":
                    // The same quarter one year earlier, e.g. a date in May gives April 1 to July
                    // 1 of the previous year.
                    start = GetQuarterStart(now.AddYears(-1));
                    end = start.AddMonths(3);
                    break;
                case "quartertodate":
                    start = GetQuarterStart(now);
                    end = now.Date.AddDays(1);
                    break;
                case "nextquarter":
                    // Shifting by three months before taking the quarter start moves exactly one
                    // quarter, because every quarter is three months long.
                    start = GetQuarterStart(now.AddMonths(3));
                    end = start.AddMonths(3);
                    break;
                case "lastquarter":
                    start = GetQuarterStart(now.AddMonths(-3));
                    end = start.AddMonths(3);
                    break;
                case "lastyear":
                    var lastYear = now.AddYears(-1);
                    start = new DateTime(lastYear.Year, 1, 1);
                    end = start.AddYears(1);
                    break;
                case "thisyear":
                    start = new DateTime(now.Year, 1, 1);
                    end = start.AddYears(1);
                    break;
                case "nextyear":
                    var nextYear = now.AddYears(1);
                    start = new DateTime(nextYear.Year, 1, 1);
                    end = start.AddYears(1);
                    break;
                case "yeartodate":
                    start = new DateTime(now.Year, 1, 1);
                    end = now.Date.AddDays(1);
                    break;
                default:
                    // Any text not named above is treated as a numbered period. The first run of
                    // digits in the original text becomes N, e.g. "Last 3 Days" gives 3 with
                    // munged "last3days". Digits beyond the int range make Convert.ToInt32 throw
                    // instead of returning null.
                    var regex = new Regex(@"\d+");
                    var match = regex.Match(range);
                    if (match.Success)
                    {
                        int value = Convert.ToInt32(match.Value);
                        return ProcessNDates(munged, value, startOfWeek, now);
                    }
                    else
                    {
                        return null;
                    }
            }

            return new Range<DateTime>(start, end);
        }

        /// <summary>
        /// Tests the munged text against unit patterns in order and returns the first match, using
        /// the N already parsed as value. The patterns are substring matches, so their order
        /// decides which unit wins, and text matching none gives null.
        /// </summary>
        private static Range<DateTime> ProcessNDates(string range, int value, int startOfWeek, DateTime userNow)
        {
            DateTime now = userNow;
            DateTime start;
            DateTime end;

            if (Regex.IsMatch(range, @"(last(\d+)hour)|(last(\d+)hours)"))
            {
                // Hours are exact instants, N hours before now up to now, with no rounding to
                // midnight.
                start = now.AddHours(-value);
                end = now;
            }
            else if (Regex.IsMatch(range, @"(last(\d+)day)"))
            {
                // Covers the N days before today plus today, e.g. N = 3 spans four calendar days
                // ending at the next midnight.
                start = now.AddDays(-value).Date;
                end = now.Date.AddDays(1);
            }
            else if (Regex.IsMatch(range, @"(next(\d+)day)"))
            {
                // Starts at tomorrow's midnight, so today is excluded; N = 3 covers the next three
                // days.
                start = now.AddDays(1).Date;
                end = start.AddDays(value).Date;
            }
            else if (Regex.IsMatch(range, @"((\d+)daysago)|((\d+)dayago)"))
            {
                // The single day N days back, midnight to midnight.
                start = now.AddDays(-value).Date;
                end = start.AddDays(1);
            }
            else if (Regex.IsMatch(range, @"(last(\d+)week)"))
            {
                // end is one day after the current week start, and start is N whole weeks before
                // that week start; e.g. N = 2 begins 14 days before it.
                var weekStart = now.StartOfWeek((DayOfWeek)(startOfWeek - 1));
                end = weekStart.Date.AddDays(1);
                start = weekStart.Date.AddDays(-(value * 7));
            }
            else if (Regex.IsMatch(range, @"(next(\d+)week)"))
            {
                // Starts at the following week's start, and end adds N weeks plus one day.
                var weekStart = now.StartOfWeek((DayOfWeek)(startOfWeek - 1)).AddDays(7);
                start = weekStart.Date;
                end = start.AddDays(value * 7).AddDays(1);
            }
            else if (Regex.IsMatch(range, @"((\d+)weeksago)|((\d+)weekago)"))
            {
                // One week: the week that began N weeks before the current week start.
                var weekStart = now.StartOfWeek((DayOfWeek)(startOfWeek - 1));
                start = weekStart.Date.AddDays(-(value * 7));
                end = start.AddDays(7);
            }
            else if (Regex.IsMatch(range, @"(last(\d+)month)"))
            {
                // From the first of the month N months back up to the first of this month, so the
                // current month is excluded; e.g. N = 3 in August gives May 1 to August 1.
                DateTime monthStart = new DateTime(now.Year, now.Month, 1);
                end = monthStart.Date;
                start = end.AddMonths(-value);
            }
            else if (Regex.IsMatch(range, @"(next(\d+)month)"))
            {
                // Starts on the 1st of next month and spans N months.
                DateTime monthStart = now.AddMonths(1);
                DateTime monthStartStart = monthStart.Date;
                start = new DateTime(monthStartStart.Year, monthStartStart.Month, 1);
                end = start.AddMonths(value);
            }
            else if (Regex.IsMatch(range, @"((\d+)monthsago)|((\d+)monthago)"))
            {
                // One whole month, the one starting N months before the current month's first day.
                DateTime monthStart = new DateTime(now.Year, now.Month, 1);
                DateTime endMonthStart = monthStart.Date;
                start = endMonthStart.AddMonths(-value);
                end = start.AddMonths(1);
            }

            else if (Regex.IsMatch(range, @"((\d+)quartersago)"))
            {
                // The single quarter containing the date 3N months back.
                start = GetQuarterStart(now.AddMonths(-3 * value));
                end = start.AddMonths(3);
            }
            else if (Regex.IsMatch(range, @"(last(\d+)quarters)"))
            {
                // From the start of the quarter 3N months back up to the start of the current
                // quarter, so the current quarter is excluded.
                start = GetQuarterStart(now.AddMonths(-3 * value));
                end = GetQuarterStart(now);
            }
            else if (Regex.IsMatch(range, @"(next(\d+)quarters)"))
            {
                start = GetQuarterStart(now.AddMonths(3));
                // e.g. N = 2 in August gives October 1 to January 1, two whole quarters after the
                // current one.
                end = GetQuarterStart(now.AddMonths(3 * (value + 1)));
            }

            else if (Regex.IsMatch(range, @"(last(\d+)year)"))
            {
                // The previous N whole years, up to January 1 of this year.
                DateTime yearStart = new DateTime(now.Year, 1, 1);
                end = yearStart.Date;
                start = end.AddYears(-value);
            }
            else if (Regex.IsMatch(range, @"(next(\d+)year)"))
            {
                // Starts January 1 of next year and spans N years.
                DateTime yearStart = new DateTime(now.Year, 1, 1);
                DateTime yearStartStart = yearStart.AddYears(1);
                start = new DateTime(yearStartStart.Year, 1, 1);
                end = start.AddYears(value);
            }
            else if (Regex.IsMatch(range, @"((\d+)yearsago)|((\d+)yearago)"))
            {
                // The single calendar year N years before this one.
                DateTime yearStart = new DateTime(now.Year, 1, 1);
                start = yearStart.Date.AddYears(-value);
                end = start.AddYears(1);
            }
            else
            {
                return null;
            }

            return new Range<DateTime>(start, end);
        }

        /// <summary>
        /// Determine the start of the quarter for a given date
        /// </summary>
        private static DateTime GetQuarterStart(DateTime input)
        {
            // Example: a date in August is month 8, quarter 3, first month 7, giving July 1 of the
            // same year with time of day dropped.
            var month = input.Month;
            var quarter = monthToQuarterMapping[month];
            var startMonth = quarterToMonth[quarter].Start;
            return new DateTime(input.Year, startMonth, 1);
        }

        /// <summary>
        /// Returns null for a null value. A value older than the current month's day count gets a
        /// full date; otherwise the result is weekday, month, day and time followed by a relative
        /// phrase in parentheses.
        /// </summary>
        public static string GetRelativeDateTimeString(DateTime currentDateTime, DateTime? value)
        {
            // The value is converted to local time, and the span is taken between currentDateTime
            // and this local value.
            var utcValue = value?.ToLocalTime();
            if (utcValue != null)
            {
                TimeSpan span = currentDateTime - utcValue.Value;
                // The cut-off follows the current month's length, e.g. 30 days in a 30-day month.
                // Anything older gets the absolute format with year and no relative text.
                if (span.TotalDays > DateTime.DaysInMonth(currentDateTime.Year, currentDateTime.Month))
                {
                    return utcValue.Value.ToString("ddd, d MMM yyyy, hh:mm tt") ?? "";
                }

                string relativeDate;
                // Branches run from the smallest span up, and the X-forms fill in a single
                // component of the span. A value later than currentDateTime gives a negative span
                // and lands in this first branch.
                if (span.TotalMinutes < 1)
                    relativeDate = ResourceName.RelativeDate_LessThanAMinuteAgo.ToLocalized();
                else if (span.TotalMinutes < 2)
                    relativeDate = ResourceName.RelativeDate_AMinuteAgo.ToLocalized();
                else if (span.TotalHours < 1)
                    relativeDate = string.Format(ResourceName.RelativeDate_XMinutesAgo.ToLocalized(), span.Minutes);
                else if (span.TotalHours < 2)
                    relativeDate = ResourceName.RelativeDate_AnHourAgo.ToLocalized();
                else if (span.TotalDays < 1)
                    relativeDate = string.Format(ResourceName.RelativeDate_XHoursAgo.ToLocalized(), span.Hours);
                else if (span.TotalDays < 2)
                    relativeDate = ResourceName.RelativeDate_Yesterday.ToLocalized();
                else
                    relativeDate = string.Format(ResourceName.RelativeDate_XDaysAgo.ToLocalized(), span.Days);

                // The time part uses the current culture's short time pattern.
                return utcValue.Value.ToString("ddd, MMM d") + ", " + utcValue.Value.ToShortTimeString() + " (" + relativeDate + ")";
            }

            return null;
        }
    }
}
