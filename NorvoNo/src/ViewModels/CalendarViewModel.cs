/*
 * Supplies a calendar screen with its title text and per-day event counts. The constructor reads
 * the first day of the week from the shared user settings and starts on today's date.
 * GetCalendarTitle picks the week or month title builder, and both builders choose localized date
 * formats from CurrentDate. Reload asks the API for statistics between StartDate and EndDate and
 * replaces the cached per-date counts, which CountItemsForDate then reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.UI;
using NorvoNo.Utility;

namespace NorvoNo.ViewModels
{
    public class CalendarViewModel
    {
        /// <summary>
        /// Filled only by Reload, keyed by each statistic's ACTIVITY_DATE. Lookups use DateTime
        /// equality, so a caller's date must match a stored key including its time part.
        /// </summary>
        private Dictionary<DateTime, int> numberOfEventsForDate;
        private UserSettingsViewModel userSettings;

        public CalendarViewModel()
        {
            userSettings = AlrivanServices.UserSettings;
            
            // The setting is clamped to the range 0 to 6 by the next two lines, so 9 becomes 6 and
            // -2 becomes 0.
            FirstDayOfWeek = userSettings.FirstDayOfWeek;
            FirstDayOfWeek = Math.Max(FirstDayOfWeek, 0);
            FirstDayOfWeek = Math.Min(FirstDayOfWeek, 6);
		
            CurrentDate = DateTime.Now;
            numberOfEventsForDate = new Dictionary<DateTime, int>();
        }

        public int FirstDayOfWeek { get; private set; }

        public DateTime CurrentDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// The week runs from GetWeekStart to six days later. A year is shown when the caller asks
        /// for it, when the week spans two years, or when the week does not start in the current
        /// year. For example, a week from 29 Dec to 4 Jan spans two years and takes the multi-month
        /// format with a year.
        /// </summary>
        private string GetWeekTitle(bool includeCurrentYearInTitle, bool useFullMonthIfNoYear)
        {
            var referenceDate = CurrentDate;
            var weekStart = DateTools.GetWeekStart(referenceDate, FirstDayOfWeek);
            var weekEnd = weekStart.AddDays(6);
            var wrapsMyYear = includeCurrentYearInTitle || weekStart.Year != weekEnd.Year || weekStart.Year != DateTime.Now.Date.Year;
            var title = string.Empty;
            if (weekStart.Month == weekEnd.Month)
            {
                // Week falls within one month - Style: <Month> <Year>
                var resource = wrapsMyYear ? ResourceName.Calendar_FullMonthWithYear : (useFullMonthIfNoYear ? ResourceName.Calendar_LongFullMonth : ResourceName.Calendar_UltraShortMonth);
                // Any day of a single-month week gives the same month and year, so CurrentDate is
                // formatted directly.
                title = referenceDate.ToString(resource.ToLocalized());
            }
            else
            {
                // Week includes more than one month - Style: <Starting Month> - <Ending Month> <Year>
                var startMonthFormat = ResourceName.Calendar_UltraShortMonth.ToLocalized();
                // The year comes from weekEnd. The formatted result then serves as the format
                // string for string.Format below, which fills in the two month names.
                if (wrapsMyYear)
                    title = weekEnd.ToString(ResourceName.CalendarWeekMonthsInYear_Ending.ToLocalized());
                else
                {
                    title = ResourceName.CalendarWeekMonthsInYear.ToLocalized();
                    // Without a year, the flag switches both month names to the long form, because
                    // the same format is used for the start and the end month.
                    if (useFullMonthIfNoYear)
                        startMonthFormat = ResourceName.Calendar_LongFullMonth.ToLocalized();
                }

                var startMonth = weekStart.ToString(startMonthFormat); // e.g. Sep or Dec
                var endMonth = weekEnd.ToString(startMonthFormat); // e.g. Sep or Dec

                title = string.Format(title, startMonth, endMonth); 
            }
            
            return title;
        }

        private string GetMonthTitle(bool includeCurrentYearInTitle, bool useFullMonthIfNoYear)
        {
            // The year is left out only when it was not requested and CurrentDate falls in the
            // current year. Otherwise the full month-with-year format is used.
            var resource = !includeCurrentYearInTitle && CurrentDate.Date.Year == DateTime.Now.Date.Year ? (useFullMonthIfNoYear ? ResourceName.Calendar_LongFullMonth : ResourceName.Calendar_UltraShortMonth) : ResourceName.Calendar_FullMonthWithYear;
            return CurrentDate.ToString(resource.ToLocalized());
        }

        public string GetCalendarTitle(bool singleWeekMode, bool includeCurrentYearInTitle = true, bool useFullMonthIfNoYear = false)
        {
            // Both builders take the same two flags, so a single delegate call covers week and
            // month modes.
            Func<bool, bool, string> get = singleWeekMode ? (Func<bool, bool, string>)GetWeekTitle : GetMonthTitle;
            return get(includeCurrentYearInTitle, useFullMonthIfNoYear);
        }

        /// <summary>
        /// StartDate and EndDate are converted to UTC before the request. A null result keeps the
        /// previous counts, and any exception is swallowed, which also leaves the old counts in
        /// place.
        /// </summary>
        public void Reload(CancellationToken token)
        {
            try
            {
                var results = GetCalendarStatisticsFromApi(StartDate.ToUniversalTime(), EndDate.ToUniversalTime());
                if(results != null)
                    numberOfEventsForDate = results.ToDictionary(k => k.ACTIVITY_DATE, v => v.NUMBER_OF_EVENTS);
            }
            catch(Exception) {}
        }

        /// <summary>
        /// A date that is missing from the cache, or a cache that is null, gives 0.
        /// </summary>
        public int CountItemsForDate(DateTime date, int maxCount = 0)
        {
            int count = 0;
            if (numberOfEventsForDate == null)
                return count;
            numberOfEventsForDate.TryGetValue(date, out count);
            return count;
        }

        /// <summary>
        /// The helper turns the picked local date into start and end values. These become preset
        /// UTC start, end and all-day fields for a new event form.
        /// </summary>
        public static List<EntityField> GetAddNewEventForDatePreloadedFields(DateTime localDate, bool isAllDay)
        {
            DateTime startDate, endDate;
            EventDateFormatHelper.GetNewEventDatesFromLocalTime(localDate, isAllDay, out startDate, out endDate);
            return new List<EntityField>()
            {
                new EntityField(){FIELD_ID = "START_DATE_UTC", DATE_VALUE = startDate},
                new EntityField(){FIELD_ID = "END_DATE_UTC", DATE_VALUE = endDate},
                new EntityField(){FIELD_ID = "ALL_DAY", BOOLEAN_VALUE = isAllDay}
            };
        }

        /// <summary>
        /// Only the start date is preset. It is computed as for a timed event, not an all-day one,
        /// and the end value is discarded.
        /// </summary>
        public static List<EntityField> GetAddNewTaskForDatePreloadedFields(DateTime localDate)
        {
            DateTime startDate, endDate;
            EventDateFormatHelper.GetNewEventDatesFromLocalTime(localDate, false, out startDate, out endDate);
            return new List<EntityField>()
            {
                new EntityField(){FIELD_ID = "START_DATE", DATE_VALUE = startDate},
            };
        }

        List<CalendarStatistics> GetCalendarStatisticsFromApi(DateTime startDatUtc, DateTime endDateUtc)
        {
            // The offset, in ticks, is taken for the local zone at the current moment, not at the
            // requested dates.
            var timezoneOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).Ticks;
            return API.GetCalendarStatistics(AlrivanServices.UserSettings.ApiKey, startDatUtc, endDateUtc, timezoneOffset);
        }

        public CalendarMode Mode
        {
            // Reads and writes go straight to the shared user settings, so every instance sees the
            // same mode.
            get { return AlrivanServices.UserSettings.CalendarMode; }
            set { AlrivanServices.UserSettings.CalendarMode = value; }
        }
    }
}
