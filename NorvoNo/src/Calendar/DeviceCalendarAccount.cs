/*
 * A device calendar account with its calendars; Calendars stays null until assigned.
 */
using System.Collections.Generic;

namespace NorvoNo.Calendar
{
    public class DeviceCalendarAccount
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public List<DeviceCalendar> Calendars { get; set; }
    }
}
