/*
 * Abstract ICalendarProvider base with no shared code. Subclasses supply the permission check, the
 * account list, events in a date range (optionally limited to given calendar ids) and single-event
 * details.
 */
using System;
using System.Collections.Generic;
using NorvoNo.ViewModels;

namespace NorvoNo.Calendar
{
    public abstract class CalendarProviderBase : ICalendarProvider
    {
        public abstract bool HasPermission();

        public abstract List<DeviceCalendarAccount> GetAccounts();

        public abstract List<CalendarEntryViewModel> GetEvents(DateTime startDate, DateTime endDate, List<string> calendarIds = null);

        public abstract DeviceEvent GetEventDetails(string eventId);
    }
}
