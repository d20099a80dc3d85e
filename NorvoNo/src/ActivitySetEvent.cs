/*
 * Holds an event's title and start and end as UTC fields, and gives local-time views that convert
 * between them. All-day events are stored as bare dates, and the stored end is the day after the
 * last shown day. The StartDateLocal and EndDateLocal setters keep the start no later than the end
 * by moving the other bound, keeping the old duration when it was not negative. The start setter
 * goes through the end setter, but the end setter writes START_DATE_UTC directly, so the two never
 * call each other in a loop. IsAllDay switches modes and remembers the clock times when all-day is
 * turned on, so they can come back when it is turned off.
 */
using System;


namespace NorvoNo
{
	[Serializable]
	public class ActivitySetEvent
	{
		public ActivitySetEvent()
		{
			// Today's local date is relabeled as UTC without converting it; with the end one day
			// later, this is a one-day all-day event whose shown end is today.
			START_DATE_UTC = new DateTime(DateTime.Now.Date.Ticks, DateTimeKind.Utc);
			END_DATE_UTC = START_DATE_UTC.AddDays(1);
			ALL_DAY = true;
		}

		public string TITLE { get; set; }

		public bool ALL_DAY { get; set; }

		public DateTime START_DATE_UTC { get; set; }
    
		public DateTime END_DATE_UTC { get; set; }

		public DateTime StartDateLocal
		{
            get
            {
                // All-day dates are stored with no time-zone shift, so the date is only relabeled
                // Local; converting it could move it across midnight.
                if (ALL_DAY)
                    return new DateTime(START_DATE_UTC.Date.Ticks, DateTimeKind.Local); //KeepDate
                else
                    return START_DATE_UTC.ToLocalTime();
            }
            set
            {
                // The old start is captured before the write so the old duration can be carried
                // onto the end; the end is assigned only when it changes, because the EndDateLocal
                // setter may move the start again.
                var originalStartDateLocal = StartDateLocal;

                //Set START_DATE_UTC
                START_DATE_UTC = ALL_DAY ? value.Date : value.ToUniversalTime();

                var updatedStartDateLocal = StartDateLocal;
                var endDateLocal = EndDateLocal;
                var updatedEndDateLocal = endDateLocal;

                //Update EndDate if needed
                if (endDateLocal >= originalStartDateLocal)
                {
                    // Keeps the old length: a 10:00 to 11:30 event moved to 14:00 now ends at
                    // 15:30.
                    var timeSpanDiff = endDateLocal - originalStartDateLocal;
                    updatedEndDateLocal = updatedStartDateLocal.Add(timeSpanDiff);
                }
                else if (ALL_DAY)
                {
                    // The end was before the start, so an all-day event shrinks to the single
                    // start day.
                    updatedEndDateLocal = updatedStartDateLocal.Date;
                }
                else
                {
                    // A timed event whose end was before its start gets a one-hour span.
                    updatedEndDateLocal = updatedStartDateLocal.AddHours(1);
                }

                //Now perform the setter since it can affect other dates again.
                if (!DateTime.Equals(EndDateLocal, updatedEndDateLocal)) EndDateLocal = updatedEndDateLocal;
            }
		}

        /// <summary>
        /// All-day events show only the date with a localized all-day suffix; timed events show
        /// date and time.
        /// </summary>
        public string FormattedStartDateLocal
        {
            get
            {
                var date = StartDateLocal;

                if (IsAllDay)
                    return GetFormattedAllDayString(StartDateLocal.ToFormatDate());
                else
                    return StartDateLocal.FormatDateTime();
            }
        }

        public DateTime EndDateLocal
		{
            set
            {
                var originalEndDateLocal = EndDateLocal;
                // GetEndDateUTC throws for a UTC-kind value and stores an all-day end as the
                // following day.
                END_DATE_UTC = GetEndDateUTC(value, ALL_DAY);

                var updatedEndDateLocal = EndDateLocal; //KeepDate
                var startDateLocal = StartDateLocal;
                var updatedStartDateLocal = startDateLocal;

                // Only an end that now falls before the start makes the start move.
                if (updatedEndDateLocal < startDateLocal)
                {
                    var timeSpanDiff = originalEndDateLocal - startDateLocal;

                    if (timeSpanDiff.TotalSeconds > 0)
                    {
                        // Moves the start back by the old duration: a two-hour event whose end is
                        // set to 09:00 now starts at 07:00.
                        updatedStartDateLocal = updatedEndDateLocal.Add(timeSpanDiff.Negate());
                    }
                    else if (ALL_DAY)
                    {
                        updatedStartDateLocal = updatedEndDateLocal.Date; //KeepDate
                    }
                    else
                    {
                        // A zero or negative old span falls back to one hour before the new end.
                        updatedStartDateLocal = updatedEndDateLocal.AddHours(-1);
                    }

                    if (!DateTime.Equals(StartDateLocal, updatedStartDateLocal))
                    {
                        // START_DATE_UTC is written directly, not through StartDateLocal, whose
                        // setter would adjust the end again.
                        if (ALL_DAY)
                            START_DATE_UTC = updatedStartDateLocal.Date; //KeepDate
                        else
                            START_DATE_UTC = updatedStartDateLocal.ToUniversalTime();
                    }
                }
            }
			get
			{
				return GetViewableEndDate(END_DATE_UTC, ALL_DAY);
			}
		}

        public string FormattedEndDateLocal
        {
            get
            {
                var date = EndDateLocal;
                if (IsAllDay)
                    return GetFormattedAllDayString(EndDateLocal.ToFormatDate());
                else
                    return EndDateLocal.FormatDateTime();
            }
        }

        private string GetFormattedAllDayString(string dateTimeString)
        {
            return dateTimeString + " (" + ResourceName.AllDay.ToLocalized() + ")";
        }

        /// <summary>
        /// Turns the stored end into the shown end: for all-day events the stored next-day date
        /// becomes the last included day, so a stored day D+1 shows as day D. Throws for a
        /// Local-kind value; Unspecified is let through.
        /// </summary>
        public static DateTime GetViewableEndDate(DateTime endDateUTC, bool isAllDay)
        {
            if (endDateUTC.Kind == DateTimeKind.Local) throw new ArgumentException("endDateUTC must be UTC.");
            if (isAllDay)
            {
                return new DateTime(endDateUTC.Date.Ticks, DateTimeKind.Local).AddDays(-1);
            }
            return endDateUTC.ToLocalTime();
        }

        /// <summary>
        /// Inverse of GetViewableEndDate: an all-day shown end of day D is stored as day D+1 with
        /// UTC kind, and timed values are converted to UTC. Throws for a UTC-kind value.
        /// </summary>
        public static DateTime GetEndDateUTC(DateTime endDateLocal, bool isAllDay)
        {
            if (endDateLocal.Kind == DateTimeKind.Utc) throw new ArgumentException("endDateLocal must be Local.");
            if (isAllDay)
            {
                return new DateTime(endDateLocal.Date.Ticks, DateTimeKind.Utc).AddDays(1);
            }
            return endDateLocal.ToUniversalTime();
        }

        /// <summary>
        /// Local start and end captured when the event last became all-day; only their clock times
        /// are reused when it becomes timed again.
        /// </summary>
        private DateTime? preIsAllDayStartDateLocal;
        private DateTime? preIsAllDayEndDateLocal;

        public bool IsAllDay
        {
            get { return ALL_DAY; }
            set
            {
                // Assigning the current value does nothing, so the saved times are not
                // overwritten.
                if (ALL_DAY != value)
                {
                    DateTime? newStartDateLocal = null;
                    DateTime? newEndDateLocal = null;

                    if (value == true)
                    {
                        preIsAllDayStartDateLocal = StartDateLocal;
                        preIsAllDayEndDateLocal = EndDateLocal;
                        newStartDateLocal = new DateTime(preIsAllDayStartDateLocal.Value.Date.Ticks, DateTimeKind.Local);
                        newEndDateLocal = new DateTime(preIsAllDayEndDateLocal.Value.Date.Ticks, DateTimeKind.Local);
                    }
                    else
                    {
                        var startDate = StartDateLocal;
                        var endDate = EndDateLocal;

                        if (preIsAllDayStartDateLocal.HasValue && preIsAllDayEndDateLocal.HasValue)
                        {
                            // Puts the remembered clock times on the current dates; the result is
                            // dropped if it would put the start after the end.
                            var possibleNewStart = new DateTime(startDate.Year, startDate.Month, startDate.Day, preIsAllDayStartDateLocal.Value.Hour, preIsAllDayStartDateLocal.Value.Minute, preIsAllDayStartDateLocal.Value.Second, DateTimeKind.Local);
                            var possibleNewEnd = new DateTime(endDate.Year, endDate.Month, endDate.Day, preIsAllDayEndDateLocal.Value.Hour, preIsAllDayEndDateLocal.Value.Minute, preIsAllDayEndDateLocal.Value.Second, DateTimeKind.Local);
                            if (possibleNewStart <= possibleNewEnd)
                            {
                                newStartDateLocal = possibleNewStart;
                                newEndDateLocal = possibleNewEnd;
                            }
                        }

                        if (!newStartDateLocal.HasValue || !newEndDateLocal.HasValue)
                        {
                            // Fallback to the next whole hour: at 14:20 the start is 15:00 and the
                            // end 16:00; at 23:xx the hour stays 23 and the end is 23:59, so the
                            // event stays on its end day.
                            var now = DateTime.Now;
                            if (now.Hour < 23) now = now.AddHours(1);
                            newStartDateLocal = new DateTime(startDate.Year, startDate.Month, startDate.Day, now.Hour, 0, 0, DateTimeKind.Local);
                            newEndDateLocal = new DateTime(endDate.Year, endDate.Month, endDate.Day, now.Hour, 0, 0, DateTimeKind.Local);
                            if (newStartDateLocal.Value.Hour >= 23) newEndDateLocal = newEndDateLocal.Value.AddMinutes(59);
                            else newEndDateLocal = newEndDateLocal.Value.AddHours(1);

                        }
                    }

                    // ALL_DAY changes first so the setters below store the values in the new mode;
                    // the end is set last so it ends up exactly as computed, unless it is before
                    // the start.
                    ALL_DAY = value;
                    StartDateLocal = newStartDateLocal.Value;
                    EndDateLocal = newEndDateLocal.Value;
                }
            }
        }

        /// <summary>
        /// Returns the localized all-day label, one short time when start equals end, or a
        /// localized range of the two short times.
        /// </summary>
        public string GetTimeSummary()
        {
            if (IsAllDay)
                return ResourceName.AllDay.ToLocalized();
            if (StartDateLocal == EndDateLocal)
                return StartDateLocal.ToShortTimeString();
            return string.Format(ResourceName.TimeSelectionRangeSummaryFormat.ToLocalized(), StartDateLocal.ToShortTimeString(), EndDateLocal.ToShortTimeString());
        }
    }
}
