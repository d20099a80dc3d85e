/*
 * Represents one event, task or milestone shown for a chosen day. It is built from a server header
 * or filled in through its setters, and it supplies the text the panel shows: a description, one
 * or two time labels and an owner name. Each header constructor stores the day it was built for,
 * and whole-day status, task date wording and time labels are all judged against that day in local
 * time. Tasks and milestones take the day itself as both start and end and are marked all-day. The
 * list view model sets GroupPosition, which GetTimeLabels reads to decide whether to show a group
 * heading.
 */
using System;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Presentation;
using NorvoNo.Utility;

namespace NorvoNo.ViewModels
{
    /// <summary>
    /// View model an entry (event, tasks, milestone) in the event panel.
    /// </summary>
    public class CalendarEntryViewModel : BaseViewModel, IBusinessEntity
    {
        /// <summary>
        /// The day the entry is shown for; the parameterless constructor leaves it at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime selectedDate;
        /// <summary>
        /// Only the task constructor sets these two dates; they are compared with selectedDate by
        /// day to word the task description.
        /// </summary>
        private DateTime? taskStartDate = null;
        private DateTime? taskDueDate = null;

        public CalendarEntryViewModel()
        {
        }

        /// <summary>
        /// Copies the header's UTC times and all-day flag. Title falls back to empty so that
        /// sorting by title never meets a null.
        /// </summary>
        public CalendarEntryViewModel(CalendarEventLite eventHeader, DateTime selectedDate)
        {
            Kind = CalendarEntryKind.Event;
            ObjectID = eventHeader.EVENT_ID;
            Title = eventHeader.TITLE ?? string.Empty;
            Location = eventHeader.LOCATION;
            this.StartDateUTC = eventHeader.START_DATE_UTC;
            this.EndDateUTC = eventHeader.END_DATE_UTC;
            this.IsAllDay = eventHeader.ALL_DAY;
            OwnerUserId = eventHeader.OWNER_USER_ID;
            OwnerFullName = eventHeader.OWNER_USER_NAME;
            this.selectedDate = selectedDate;
        }

        /// <summary>
        /// Pins a task to the selected day: start and end are that day converted to UTC, and the
        /// real start and due dates are kept aside for the description.
        /// </summary>
        public CalendarEntryViewModel(CalendarTaskLite taskHeader, DateTime selectedDate)
        {
            Kind = CalendarEntryKind.Task;
            ObjectID = taskHeader.TASK_ID;
            Title = taskHeader.TITLE ?? string.Empty;
            StartDateUTC = selectedDate.ToUniversalTime();
            EndDateUTC = selectedDate.ToUniversalTime();
            this.IsAllDay = true;
            this.selectedDate = selectedDate;
            this.taskDueDate = taskHeader.DUE_DATE;
            this.taskStartDate = taskHeader.START_DATE;
        }

        /// <summary>
        /// A milestone keeps its project id as the second object id and, like a task, covers the
        /// selected day as an all-day entry.
        /// </summary>
        public CalendarEntryViewModel(CalendarMilestoneLite milestoneHeader, DateTime selectedDate)
        {
            Kind = CalendarEntryKind.Milestone;
            ObjectID = milestoneHeader.MILESTONE_ID;
            Title = milestoneHeader.TITLE ?? string.Empty;
            StartDateUTC = selectedDate.ToUniversalTime();
            EndDateUTC = selectedDate.ToUniversalTime();
            this.selectedDate = selectedDate;
            IsAllDay = true;
            SecondObjectID = milestoneHeader.PROJECT_ID;
        }

        public long ID
        {
            get => ObjectID;
            set => ObjectID = value;
        }

        /// <summary>
        /// Text that does not parse as a CalendarEntryKind leaves Kind unchanged. This
        /// Enum.TryParse overload is case-sensitive and also accepts numeric strings.
        /// </summary>
        public string KindAsText
        {
            get => Kind.ToString();

            set
            {
                if (Enum.TryParse<CalendarEntryKind>(value, out CalendarEntryKind kind))
                {
                    Kind = kind;
                }
            }
        }

        public CalendarEntryKind Kind { get; set; }

        public string Title { get; set; }

        public string Location { get; set; }

        public string Details { get; set; }

        public DateTime StartDateUTC { get; set; }

        public DateTime EndDateUTC { get; set; }

        public bool IsAllDay { get; set; }

        /// <summary>
        /// These are flags so that the single item of a group can be both First and Last.
        /// </summary>
        [Flags]
        public enum Position
        {
            None = 0,
            First = 1,
            Middle = 1 << 1,
            Last = 1 << 2
        }

        public Position GroupPosition { get; set; }

        /// <summary>
        /// True when the entry is flagged all-day, or when, in local time, it starts by midnight of
        /// the selected day and ends at or after the next midnight. Example: an event from 20:00 on
        /// the 4th to 09:00 on the 6th counts as whole-day on the 5th, but not on the 4th or the
        /// 6th.
        /// </summary>
        public bool IsAllDayForDate
        {
            get
            {
                if (IsAllDay) return true;
                var start = selectedDate.Date;
                var eventStart = StartDateUTC.ToLocalTime();
                var eventEnd = EndDateUTC.ToLocalTime();
                return eventStart <= start && eventEnd >= start.AddDays(1);
            }
        }

        private const string DifferentDateIndicator = "...";

        /// <summary>
        /// Events show their location, tasks their date wording and milestones nothing; any other
        /// kind throws.
        /// </summary>
        public string Description
        {
            get
            {
                switch (Kind)
                {
                    case CalendarEntryKind.Event:
                        return Location;

                    case CalendarEntryKind.Task:
                        return TaskDates;

                    case CalendarEntryKind.Milestone:
                        return string.Empty;

                    default:
                        throw new NotImplementedException($"{Kind} is not supported here");
                }
            }
        }

        public string SingleLineDate => EventDateFormatHelper.FormatEventTime(StartDateUTC, EndDateUTC, IsAllDay, false, true);

        public string DateRange => EventDateFormatHelper.FormatEventDateRange(StartDateUTC, EndDateUTC, IsAllDay);

        bool IsTask => Kind == CalendarEntryKind.Task;

        /// <summary>
        /// Each of these checks whether the task's due date, its start date, or today falls on the
        /// selected day.
        /// </summary>
        bool TaskDueDateApplies => IsTask && taskDueDate.HasValue && DateTools.IsSameDay(selectedDate, taskDueDate.Value);

        bool TaskStartDateApplies => IsTask && taskStartDate.HasValue && DateTools.IsSameDay(selectedDate, taskStartDate.Value);

        bool TaskDateAppliesToday => IsTask && DateTime.Now.IsSameDay(selectedDate);

        /// <summary>
        /// Picks a wording by which of the task's dates fall on the selected day: due only, start
        /// only, or both; when neither does, the result is an empty string. The day is written as
        /// the localized "today" in lower case when the selected day is today, and otherwise as a
        /// formatted date. Example: a task due on the selected day that started earlier gets the
        /// due-on wording.
        /// </summary>
        private string TaskDates
        {
            get
            {
                var d = TaskDateAppliesToday
                    ? ResourceName.Calendars_Today.ToLocalized().ToLower()
                    : selectedDate.ToFormatDate();

                var stringResource = TaskDueDateApplies && !TaskStartDateApplies
                    ? ResourceName.Calendars_TaskDueOn
                    : TaskStartDateApplies && !TaskDueDateApplies
                        ? ResourceName.Calendars_TaskStartDateOn
                        : TaskDueDateApplies && TaskStartDateApplies
                            ? ResourceName.Calendars_TaskOnDate
                            : (ResourceName?)null;

                if (stringResource != null)
                {
                    return string.Format(stringResource.Value.ToLocalized(), d);
                }

                return "";
            }
        }

        public bool IsDueToday => TaskDueDateApplies && TaskDateAppliesToday;

        /// <summary>
        /// SameDayEntries mode shows the start and end times, with "..." for an end on another day,
        /// and shows the localized all-day text for all-day entries. Other modes put a heading on a
        /// group's First item. They show times only for timed items: both times when start and end
        /// share a day, start plus "..." when the entry begins on the selected day, and "..." plus
        /// end when it ends on it. In every other case both lines stay empty.
        /// </summary>
        public void GetTimeLabels(CalendarEntryDisplayMode mode, out string line1, out string line2)
        {
            line1 = string.Empty;
            line2 = string.Empty;
            switch (mode)
            {
                case CalendarEntryDisplayMode.SameDayEntries:
                    if (!IsAllDay)
                    {
                        line1 = GetShortStartTimeString();
                        if (StartsAndEndsOnSameDay)
                        {
                            line2 = GetShortEndTimeString();
                        }
                        else
                        {
                            line2 = DifferentDateIndicator;
                        }
                    }
                    else
                    {
                        line1 = ResourceName.Calendars_FilterCalendarEntriesAllDay.ToLocalized();
                    }
                    break;

                default:
                    // Holds true when the entry does not cover the whole selected day; a First
                    // item gets a heading only if it is a task, a milestone, or covers the day.
                    var isMultiDayEvent = !IsAllDayForDate;

                    if (GroupPosition.HasFlag(Position.First) && (Kind == CalendarEntryKind.Task || Kind == CalendarEntryKind.Milestone || !isMultiDayEvent))
                    {
                        // Expect a string title for an event group
                        if (Kind == CalendarEntryKind.Task)
                        {
                            line1 = ResourceName.Calendars_FilterCalendarEntriesTasks.ToLocalized();
                        }
                        else if (Kind == CalendarEntryKind.Milestone)
                        {
                            line1 = ResourceName.Calendars_FilterCalendarEntriesMilestones.ToLocalized();
                        }
                        else if (!isMultiDayEvent)
                        {
                            line1 = ResourceName.Calendars_FilterCalendarEntriesAllDay.ToLocalized();
                        }
                    }
                    else
                    {
                        if (!IsAllDay)
                        {
                            // Times for items within this date
                            if (StartsAndEndsOnSameDay)
                            {
                                line1 = GetShortStartTimeString();
                                line2 = GetShortEndTimeString();
                            }
                            else if (StartsOnDate(selectedDate))
                            {
                                line1 = GetShortStartTimeString();
                                line2 = DifferentDateIndicator;
                            }
                            else if (EndsOnDate(selectedDate))
                            {
                                line1 = DifferentDateIndicator;
                                line2 = GetShortEndTimeString();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// All-day starts are used as stored, without conversion to local time; end dates follow
        /// EventDateFormatHelper's rule instead.
        /// </summary>
        private DateTime GetViewableStartDate()
        {
            return IsAllDay ? StartDateUTC : StartDateUTC.ToLocalTime();
        }

        private DateTime GetViewableEndDate()
        {
            return EventDateFormatHelper.GetViewableEndDate(EndDateUTC, IsAllDay);
        }

        private string GetShortFormattedStartDate()
        {
            return GetShortFormattedDate(GetViewableStartDate());
        }

        private string GetShortStartTimeString()
        {
            return GetViewableStartDate().ToShortTimeString();
        }

        private string GetShortEndTimeString()
        {
            return GetViewableEndDate().ToShortTimeString();
        }

        private string GetShortFormattedEndDate()
        {
            return GetShortFormattedDate(GetViewableEndDate());
        }

        /// <summary>
        /// The year is shown only when the date is not in the current year.
        /// </summary>
        private static string GetShortFormattedDate(DateTime date)
        {
            var dateStringResourceName = DateTime.Now.IsSameYear(date) ? ResourceName.Calendar_ShortMonthDate : ResourceName.Calendar_ShortMonthDateYear;
            return date.ToString(dateStringResourceName.ToLocalized());
        }

        private string GetShortStartRepresentation()
        {
            if (StartsAndEndsOnSameDay)
            {
                return GetViewableStartDate().ToShortTimeString();
            }
            else
            {
                return GetShortFormattedStartDate();
            }
        }

        private string GetShortEndRepresentation()
        {
            if (StartsAndEndsOnSameDay)
            {
                return GetViewableEndDate().ToShortTimeString();
            }
            else
            {
                return GetShortFormattedEndDate();
            }
        }

        /// <summary>
        /// Compares the viewable dates, so all-day entries are judged on their stored values and
        /// others in local time.
        /// </summary>
        private bool StartsAndEndsOnSameDay => GetViewableStartDate().IsSameDay(GetViewableEndDate());

        private bool StartsOnDate(DateTime date)
        {
            return GetViewableStartDate().IsSameDay(date);
        }

        private bool EndsOnDate(DateTime date)
        {
            return GetViewableEndDate().IsSameDay(date);
        }

        public int Rank { get; set; }
        public string DeviceEventId { get; set; }
        public string DeviceCalendarId { get; set; }
        public string DeviceCalendarAccountName { get; set; }
        public string RelatedDeviceEventId { get; set; }

        public int? OwnerUserId { get; set; }
        public string OwnerFullName { get; set; }

        /// <summary>
        /// Computed on first read and then cached. Device-calendar entries, entries without an
        /// owner and entries owned by the current user count as the user's own, and later changes
        /// to the owner or account name do not update the cached value.
        /// </summary>
        private bool IsMyEvent => (isMyEvent = isMyEvent ?? (!string.IsNullOrEmpty(DeviceCalendarAccountName) || OwnerUserId == null || OwnerUserId == ServiceContainer.Resolve<IUserSettings>().UserID)).Value;
        private bool? isMyEvent;

        /// <summary>
        /// Own entries show the device account name, or empty text when there is none; other
        /// entries show the owner's full name.
        /// </summary>
        public string UserNameToDisplay => IsMyEvent ? DeviceCalendarAccountName ?? string.Empty : OwnerFullName;

        /// <summary>
        /// Cached on first read. Only events owned by another user get a per-user colour, which may
        /// assign and store a new colour for that user; every other entry is Clear.
        /// </summary>
        public PresetColor HighlightColor
        {
            get
            {
                if (highlightColor == null)
                {
                    if (Kind == CalendarEntryKind.Event && !IsMyEvent && OwnerUserId != null)
                    {
                        highlightColor = CalendarConfigurationViewModel.GetUserHighlightColor(OwnerUserId.Value);
                    }
                    else
                    {
                        highlightColor = PresetColor.Clear;
                    }
                }

                return highlightColor.Value;
            }
        }
        private PresetColor? highlightColor;

        public override string ToString()
        {
            // Uses the SameDayEntries labels; with a 24-hour culture a timed event gives something
            // like "Event Standup; 09:00, 09:30".
            GetTimeLabels(CalendarEntryDisplayMode.SameDayEntries, out var line1, out var line2);
            return $"{Kind} {Title}; {line1}, {line2}";
        }

        /// <summary>
        /// A device event has a device event id but no server object id, meaning ObjectID is zero.
        /// </summary>
        public bool IsDeviceEvent => !string.IsNullOrEmpty(DeviceEventId) && ObjectID == 0;
    }
}
