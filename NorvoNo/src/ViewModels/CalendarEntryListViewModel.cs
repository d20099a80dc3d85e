/*
 * Builds the list of entries for one day in the event panel. GetItems asks the server for that
 * day's events, plus tasks and milestones when the settings enable them, and adds events from the
 * selected device calendars. It then sorts the entries and marks each run of grouped entries with
 * First, Middle and Last for the UI. Settings come from the Settings property when it is set,
 * otherwise from the stored calendar configuration. When AlwaysShowPlaceholders is set, GetItems
 * returns null without fetching anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Calendar;
using NorvoNo.Glider;
using static NorvoNo.ServiceContainer;

namespace NorvoNo.ViewModels
{
    /// <summary>
    /// List view model for the Event Panel
    /// </summary>
    public class CalendarEntryListViewModel : FlatListViewModel<CalendarEntryViewModel>
    {
        ICalendarProvider calendarProvider;

        public CalendarEntryListViewModel()
            : base(new FullObjectType(default(Reference.ObjectType)))
        {
            calendarProvider = Resolve<ICalendarProvider>();
            Date = DateTime.Now;
            ShowFilterBar = false;
        }

        public bool UseRecentlyViewedListModel { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// Sets Last and clears Middle but keeps First, so a group holding a single item ends up as
        /// First|Last.
        /// </summary>
        void MakeLast(CalendarEntryViewModel item)
        {
            item.GroupPosition =
                (item.GroupPosition | CalendarEntryViewModel.Position.Last)
                & ~CalendarEntryViewModel.Position.Middle;
        }

        /// <summary>
        /// Tasks and entries covering the whole selected day are shown in labelled groups; timed
        /// events are left ungrouped.
        /// </summary>
        bool IsInGroup(CalendarEntryViewModel item)
        {
            return item.Kind == CalendarEntryKind.Task || item.IsAllDayForDate;
        }

        /// <summary>
        /// Comparer for List.Sort: whole-day entries come before the rest, and a task comes before
        /// an event. Otherwise two whole-day entries compare by title and all others by UTC start.
        /// Task entries from the task constructor have IsAllDay set, so they fall on the whole-day
        /// side.
        /// </summary>
        int CompareSameDayCalendarEntries(CalendarEntryViewModel entry1, CalendarEntryViewModel entry2)
        {
            // All-day events first
            if (entry1.IsAllDayForDate && !entry2.IsAllDayForDate)
            {
                return -1;
            }
            if (entry2.IsAllDayForDate && !entry1.IsAllDayForDate)
            {
                return 1;
            }

            // Tasks after all-day events, but before events
            if (entry1.Kind == CalendarEntryKind.Task && entry2.Kind == CalendarEntryKind.Event)
            {
                return -1;
            }
            if (entry2.Kind == CalendarEntryKind.Task && entry1.Kind == CalendarEntryKind.Event)
            {
                return 1;
            }

            if (entry1.IsAllDayForDate && entry2.IsAllDayForDate)
            {
                // Uses culture-sensitive string comparison. Title is non-null for entries built by
                // the header constructors.
                return entry1.Title.CompareTo(entry2.Title);
            }
            return entry1.StartDateUTC.CompareTo(entry2.StartDateUTC);
        }

        protected override IList<CalendarEntryViewModel> GetItems(APICollectionParameters collectionParameters, APIResponseHeaders responseHeaders)
        {
            if (AlwaysShowPlaceholders)
            {
                return null;
            }
            var settings = CurrentSettings;
            // The day starts at local midnight and is converted to UTC for the server. Example: at
            // UTC+2, 00:00 local on the 5th is sent as 22:00 UTC on the 4th, and the query ends
            // one second before 22:00 UTC on the 5th.
            var localStartOfDate = Date.Date;
            var startOfDate = localStartOfDate.ToUniversalTime(); // Adjust the server query call to the UTC app day start
            // The offset is the one in force now, not on the selected date, and it is sent in
            // ticks; UTC+2 gives 72,000,000,000.
            var offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now); // local UTC offset
            var localTimeOffsetInTicks = offset.Ticks; // in ticks

            var itemsToReturn = new List<CalendarEntryViewModel>();

            // Add Alrivan stuff
            var result = API.GetCalendarItems(
                apiKey: AlrivanServices.UserSettings.ApiKey,
                startDateUtc: startOfDate,
                endDateUtc: startOfDate.AddDays(1).AddSeconds(-1),
                utcOffset: localTimeOffsetInTicks,
                includeTasks: settings.ShowTasks,
                includeMilestones: settings.ShowMilestones,
                userIds: settings.VisibleUserCalendars);

            // Comparing with true treats a null result or a null list as empty, so nothing is
            // added for it.
            if (result?.EVENTS?.Any() == true)
            {
                itemsToReturn.AddRange(result.EVENTS.ConvertAll(eventHeader => new CalendarEntryViewModel(eventHeader, Date.Date)));
            }

            if (result?.TASKS?.Any() == true)
            {
                // Tasks and milestones are appended in due-date order before the whole list is
                // sorted.
                itemsToReturn.AddRange(result.TASKS.OrderBy(x => x.DUE_DATE).Select(taskHeader => new CalendarEntryViewModel(taskHeader, Date.Date)));
            }

            if (result?.MILESTONES?.Any() == true)
            {
                itemsToReturn.AddRange(result.MILESTONES.OrderBy(x => x.DUE_DATE).Select(milestoneHeader => new CalendarEntryViewModel(milestoneHeader, Date.Date)));
            }

            // Add device calendar stuff if calendars are selected
            if (settings.VisibleDeviceCalendars.Count > 0)
            {
                // Device calendars are queried with local day bounds, unlike the UTC bounds sent
                // to the server.
                var deviceEvents = calendarProvider.GetEvents(localStartOfDate, localStartOfDate.AddDays(1).AddSeconds(-1), settings.VisibleDeviceCalendars);
                itemsToReturn.AppendDeviceEvents(deviceEvents, AlrivanServices.UserSettings.UserID);
            }

            // Sort calendar
            itemsToReturn.Sort(CompareSameDayCalendarEntries);

            // Calculate appropriate UI order of the events of the same kind and set GroupPosition
            CalendarEntryKind? previousKind = null;
            var previousIsAllDayForDate = false;
            CalendarEntryViewModel lastItem = null;
            // A new run starts whenever kind or whole-day status changes from the previous item:
            // the previous run's final item is closed with Last, and the new item becomes First if
            // it is groupable. Inside a run, groupable items become Middle. Example: three all-day
            // tasks get First, Middle and Last, a lone all-day event gets First|Last, and timed
            // events stay None.
            foreach (var item in itemsToReturn)
            {
                if (previousKind == null || previousKind.Value != item.Kind || previousIsAllDayForDate != item.IsAllDayForDate)
                {
                    if (lastItem != null && lastItem.GroupPosition != CalendarEntryViewModel.Position.None)
                        MakeLast(lastItem);
                    if (IsInGroup(item))
                        item.GroupPosition = CalendarEntryViewModel.Position.First;
                }
                else
                {
                    if (IsInGroup(item))
                    {
                        item.GroupPosition |= CalendarEntryViewModel.Position.Middle;
                        item.GroupPosition &= ~CalendarEntryViewModel.Position.First;
                    }
                    else
                    {
                        item.GroupPosition = CalendarEntryViewModel.Position.None;
                    }
                }
                
                previousKind = item.Kind;
                previousIsAllDayForDate = item.IsAllDayForDate;
                lastItem = item;
            }
            // Closes the final run, because the loop only closes a run when the next item differs.
            if (lastItem != null && lastItem.GroupPosition != CalendarEntryViewModel.Position.None)
                MakeLast(lastItem);

            // The total count is the number of entries built here.
            responseHeaders.TotalCount = itemsToReturn.Count;
            return itemsToReturn;
        }

        public bool AlwaysShowPlaceholders { get; set; }

        public CalendarSettings Settings { get; set; }

        CalendarSettings CurrentSettings => Settings ?? CalendarConfigurationViewModel.CurrentSettings;
    }
}
