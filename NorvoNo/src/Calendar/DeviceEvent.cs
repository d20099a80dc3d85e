/*
 * One device calendar event: id, title, details, location, start and end times, all-day flag and
 * account name. It holds properties only.
 */
using System;

namespace NorvoNo.Calendar
{
    public class DeviceEvent
    {
        public string DeviceEventId { get; set; }

        public string Title { get; set; }

        public string Details { get; set; }

        public string Location { get; set; }

        public DateTime StartDateLocal { get; set; }

        public DateTime EndDateLocal { get; set; }

        public bool IsAllDay { get; set; }

        public string DeviceEventAccountName { get; set; }
    }
}
