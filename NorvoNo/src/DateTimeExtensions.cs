/*
 * Formats dates for display as localized relative words, culture short date or time strings, or
 * compact list labels. It also does date arithmetic: truncation, the start of a week and Unix
 * milliseconds. Several detail and edit formatters simply forward to ToFormatDate or ToFormatTime,
 * so a change to those two changes them all.
 */
using System;
using NorvoNo.Testing;

namespace NorvoNo
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The time of day is dropped first, so any time today or tomorrow matches; yesterday and
        /// every other day get the short date.
        /// </summary>
        public static string FormatDateWithDays(this DateTime date)
        {
            date = date.Date;

            var today = DateTime.Now.Date;
            if (date == today)
            {
                return LocalizationExtensions.ToLocalized(ResourceName.Today);
            }

            if (date == today.AddDays(1))
            {
                return LocalizationExtensions.ToLocalized(ResourceName.Tomorrow);
            }

            return date.ToFormatDate();
        }


        public static string FormatDateOrTodayTime(this DateTime date)
        {
            // UnitTestEnvironment.DateNow, when set, takes the place of DateTime.Now.
            var today = (UnitTestEnvironment.DateNow ?? DateTime.Now).Date;
            if (date.Date == today)
            {
                return date.ToFormatTime();
            }

            return date.ToFormatDate();
        }


        public static long GetJavaSystemTimeMs(this DateTime timeUtc)
        {
            // The subtraction ignores Kind, so a local time is read as if it were UTC. Example:
            // 1970-01-01 00:00:01 gives 1000.
            return (long)(timeUtc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        public static string ToFormatDate(this DateTime date)
        {
            return date.ToShortDateString();
        }

        public static string ToFormatTime(this DateTime time)
        {
            return time.ToShortTimeString();
        }

        public static string FormatDateTime(this DateTime dateTime)
        {
            return string.Format(LocalizationExtensions.ToLocalized(ResourceName.DateTimeFormat), dateTime.ToFormatDate(), dateTime.ToFormatTime());
        }

        public static DateTime Truncate(this DateTime date, TimeSpan timeSpan)
        {
            if (timeSpan == TimeSpan.Zero)
            {
                return date;
            }
            // Rounds down to a whole multiple of timeSpan counted from DateTime.MinValue. Example:
            // 10:47 truncated to 15 minutes gives 10:45, since 2 minutes are left over.
            return date.AddTicks(-(date.Ticks % timeSpan.Ticks));
        }

        public static string ToDetailDateString(this DateTime datetime)
        {
            return datetime.ToFormatDate();
        }

        public static string ToDetailDateTimeString(this DateTime datetime)
        {
            return datetime.FormatDateTime();
        }

        public static string ToEditDateString(this DateTime dateTime)
        {
            return dateTime.ToFormatDate();
        }

        public static string ToEditTimeString(this DateTime dateTime)
        {
            return dateTime.ToFormatTime();
        }


        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startWeek)
        {
            // Example: for a Sunday start and a Wednesday date, diff is 3, so the result is three
            // days back. A negative diff, when the day comes before startWeek in enum order, wraps
            // by one week, and the time of day is dropped.
            var diff = dt.DayOfWeek - startWeek;
            if (diff < 0)
            {
                diff += DateTools.WeekLength;
            }

            return dt.AddDays(-1 * diff).Date;
        }

        public static string ToListDateTimeString(this DateTime dateTime)
        {
            // Reads the real clock; UnitTestEnvironment.DateNow is not consulted here.
            var now = DateTime.Today;
            if (dateTime.Date == now.Date)
            {
                return dateTime.ToFormatTime();
            }
            return dateTime.ToListDateString();
        }

        public static string ToListDateString(this DateTime dateTime)
        {
            var now = DateTime.Today;
            if (dateTime.Year == now.Year)
            {
                // Month names come from the current culture, for example Mar 5 under English;
                // other years get the short date.
                return dateTime.ToString("MMM d");
            }
            return dateTime.ToShortDateString();
        }
    }
}
