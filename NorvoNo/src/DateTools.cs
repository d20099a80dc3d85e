/*
 * Static helpers for calendar comparisons, whole-day offsets and day or week boundaries, without
 * any time-zone conversion.
 */
using System; 

namespace NorvoNo
{
	public static class DateTools
	{
		public const int WeekLength = 7;

		/// <summary>
		/// Inclusive by calendar day: true when date is strictly between the bounds or falls on
		/// either bound's day, at any time of that day.
		/// </summary>
		public static bool IsDateInRange(DateTime date, DateTime startDate, DateTime endDate)
		{
			if (date > startDate && date < endDate)
			{
				return true;
			}
			else
			{
				return IsSameDay(startDate, date) || IsSameDay(endDate, date);
			}
		}

		public static bool IsSameDay(this DateTime date1, DateTime date2)
		{
			return date1.Year == date2.Year && date1.Month == date2.Month && date1.Day == date2.Day;
		}

        public static bool IsSameMonth(DateTime date1, DateTime date2)
        {
            return date1.Year == date2.Year && date1.Month == date2.Month;
        }

        public static bool IsSameYear(this DateTime date1, DateTime date2)
        {
            return date1.Year == date2.Year;
        }

		/// <summary>
		/// Returns -1 if date is before startDate. Returns number of days between startDate and date, limited to maxOffset.
		/// </summary>
		public static int GetFutureDateOffsetInDays(DateTime startDate, DateTime date, int maxOffset)
		{
			// This check compares full timestamps, so an earlier time on startDate's own day gives
			// -1.
			if (date < startDate)
				return -1;
			TimeSpan offset = date.Date.Subtract(startDate.Date);
			return Math.Min(maxOffset, offset.Days);
		}

		public static DateTime GetWeekStart(DateTime date, int firstDayOfWeek)
		{
			// DayOfWeek counts Sunday as 0, so a Sunday date with firstDayOfWeek 1 first lands on
			// the next Monday, which the check below moves back seven days; the time of day is
			// kept.
			var startOfWeek = date.AddDays(-(int)date.DayOfWeek).AddDays(firstDayOfWeek);
			if (startOfWeek > date)
				startOfWeek = startOfWeek.AddDays(-WeekLength);
			return startOfWeek;
		}

		public static DateTime StartOfDay(DateTime timeInDay)
		{
			return new DateTime(timeInDay.Year, timeInDay.Month, timeInDay.Day, 0, 0, 0, timeInDay.Kind);
		}

		public static DateTime EndOfDay(DateTime timeInDay)
		{
			var startOfDay = StartOfDay(timeInDay);
			var nextDay = startOfDay.AddDays(1);
			// The last millisecond of the day, with the input's Kind.
			return nextDay.AddMilliseconds(-1);
		}
	}
}
