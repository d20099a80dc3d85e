/*
 * Turns event start and end values into localized display strings and picks default dates for a
 * new event. Timed events are stored in UTC and shown in local time, while all-day events keep
 * their stored date and have their end moved back one day by GetViewableEndDate, because the
 * stored end is the midnight after the last day (as GetNewEventDatesFromLocalTime creates it).
 * Both formatters pass the original end to GetViewableEndDate, so it must not carry Local kind.
 */
using System;


namespace NorvoNo.Utility
{
	public static class EventDateFormatHelper
	{
		public static readonly string IconMonthFormat = "MMM";
		public static readonly string IconDayFormat = "ddd";

		public static string FormatEventTime(DateTime start, DateTime end, bool isAllDay, bool alwaysShowYear, bool includeDate = true)
		{
			var startDate = isAllDay ? start : start.ToLocalTime();
			var endDate = isAllDay ? end : end.ToLocalTime();
			
			var showYear = alwaysShowYear;
			if(!showYear)
            {
                // Checked before the end is adjusted, so an all-day event whose stored end falls
                // on the first day of next year shows the year.
                showYear = startDate.Year != DateTime.Now.Year || endDate.Year != DateTime.Now.Year;
            }                

			// Recomputed from the original end: an all-day event stored from day 5 00:00 to day 6
			// 00:00 gets a viewable end of day 5, so it counts as a single day below.
			endDate = GetViewableEndDate(end, isAllDay);

			var shortDateFormat = showYear ? ResourceName.CLDR_SHORT_DATE_WITH_YEAR_FORMAT.ToLocalized() : ResourceName.CLDR_SHORT_DATE_FORMAT.ToLocalized();
			var multiDayDisplayFormat = ResourceName.CLDR_MULTI_DAY_DISPLAY_FORMAT.ToLocalized();
			// Only the calendar parts are compared; times of day are ignored.
			var sameDay = startDate.Year == endDate.Year && startDate.Month == endDate.Month && startDate.Day == endDate.Day;
			var returnValue = "";
            if (isAllDay) 
            {
				if (sameDay) 
                {
					// With includeDate false a single-day all-day event yields an empty string.
					returnValue = includeDate ? startDate.ToString(shortDateFormat) : "";
				} 
                else 
                {
					returnValue = string.Format(multiDayDisplayFormat, startDate.ToString(shortDateFormat), endDate.ToString(shortDateFormat));
				}
			} 
            else
            {
                var shortDateTimeFormat = ResourceName.CLDR_SHORT_DATE_TIME_FORMAT.ToLocalized();

                var timeFormatStart = GetTimeFormat(startDate);
                var timeFormatEnd = GetTimeFormat(endDate);

                if (sameDay) 
                {
                    // Both times on one day form a range, and the date is put in front only when
                    // includeDate is set.
                    returnValue = string.Format(multiDayDisplayFormat, startDate.ToString(timeFormatStart), endDate.ToString(timeFormatEnd));
                    if (includeDate)
                    {
                        returnValue = string.Format(shortDateTimeFormat, startDate.ToString(shortDateFormat), returnValue);
                    }
                }
                else
                {
                    // Across days, each side carries its own date and time before the two are
                    // joined as a range.
                    string shortDateTimeFormatStart = string.Format(shortDateTimeFormat, startDate.ToString(shortDateFormat), startDate.ToString(timeFormatStart));
                    string shortDateTimeFormatEnd = string.Format(shortDateTimeFormat, endDate.ToString(shortDateFormat), endDate.ToString(timeFormatEnd));
                    returnValue = string.Format(multiDayDisplayFormat, shortDateTimeFormatStart, shortDateTimeFormatEnd);
                }
            }
            return returnValue;
		}

        public static string FormatEventDateRange(DateTime startUtc, DateTime endUtc, bool isAllDay)
		{			
			var start = isAllDay ? startUtc : startUtc.ToLocalTime();
			var end = isAllDay ? endUtc : endUtc.ToLocalTime();
			
			end = GetViewableEndDate(endUtc, isAllDay);

			ResourceName format2, format1;
			
			// Parts shared by start and end are written once: same month shows the month and the
			// day span, same year shows month and day on each side, otherwise both sides show
			// everything.
			if (start.Year == end.Year && start.Month == end.Month)
			{
				if (start.Day == end.Day)
				{
					// A single day uses one full date instead of a range.
					return start.ToString(ResourceName.CLDR_DATE_RANGE_SAME_AS_SHORT_LONG_FORMAT.ToLocalized());
				}
				
				format1 = ResourceName.CLDR_DATE_RANGE_SAME_YEAR_MONTH_FORMAT;
				format2 = ResourceName.CLDR_DATE_RANGE_DAYS;
			}
			else if (start.Year == end.Year)
			{
				format1 = ResourceName.CLDR_DATE_RANGE_SAME_YEAR_FORMAT;
				format2 = ResourceName.CLDR_DATE_RANGE_MONTH_DAY_FORMAT;
			}
			else
			{
				format1 = ResourceName.CLDR_DATE_RANGE_LONG_FORMAT;
				format2 = ResourceName.CLDR_DATE_RANGE_ALL_FORMAT;
			}

			return string.Format(ResourceName.CLDR_DATE_RANGE_SEPERATOR_FORMAT.ToLocalized(), start.ToString(format1.ToLocalized()), end.ToString(format2.ToLocalized()));
    	}
			
		public static DateTime GetViewableEndDate(DateTime endDateUTC, bool isAllDay)
		{
			// Unspecified kind is accepted; only Local is rejected.
			if (endDateUTC.Kind == DateTimeKind.Local)
			{
				throw new ArgumentException("endDateUTC must be UTC.");
			}

			if (isAllDay)
			{
				// The date part is relabelled as Local without shifting, then one day is taken off
				// because the stored all-day end is exclusive.
				var localDate = endDateUTC.Date;
				localDate = new DateTime(localDate.Ticks, DateTimeKind.Local);
				return localDate.AddDays(-1);
			}

			return endDateUTC.ToLocalTime();
		}

		static string GetTimeFormat(DateTime time)
		{
			// A whole hour (minute 0) selects the zero-minute format.
			var format = time.Minute <= 0 ? ResourceName.CLDR_SHORT_HOUR_MINUTE_ZERO_FORMAT : ResourceName.CLDR_SHORT_HOUR_MINUTE_FORMAT;
			return format.ToLocalized();
		}

		public static string FormatTime(DateTime startDateUtc, DateTime endDateUtc, bool allDay)
		{
			// Shows the year only when start or end falls outside the current year, and always
			// includes the date.
			return FormatEventTime(startDateUtc, endDateUtc, allDay, false);
		}

		/// <summary>
		/// All-day: the chosen local date becomes UTC midnight with an end one day later. Timed:
		/// the chosen date at the current time of day rounded up to a whole hour, one hour long; at
		/// 14:20 now the hours are 14.33, rounded to 15, giving 15:00 local, and at 23:30 the
		/// result is midnight starting the next day.
		/// </summary>
		public static void GetNewEventDatesFromLocalTime(DateTime startDateLocal, bool isAllDay, out DateTime startDateUtc,  out DateTime endDateUtc)
		{			
			if(isAllDay)
			{
				var currentDate = startDateLocal.Date;
				startDateUtc = new DateTime(currentDate.Ticks, DateTimeKind.Utc);
				endDateUtc = startDateUtc.AddDays(1);
			}
			else
			{
				var now = DateTime.Now;

				var date = startDateLocal.Date;
				date = date.AddHours(Math.Ceiling((now - now.Date).TotalHours));
				startDateUtc = date.ToUniversalTime();
				endDateUtc = startDateUtc.AddHours(1);
			}
		}
	}
}
