/*
 * Calendar display settings. Tasks and milestones are shown by default, and the visible-calendar
 * lists and per-user colour map start empty rather than null.
 */
using System.Collections.Generic;
using NorvoNo.Presentation;

namespace NorvoNo.Calendar
{
    public class CalendarSettings
    {
        public List<int> VisibleUserCalendars { get; set; } = new List<int>();

        public List<string> VisibleDeviceCalendars { get; set; } = new List<string>();

        public bool ShowTasks { get; set; } = true;

        public bool ShowMilestones { get; set; } = true;

        public Dictionary<int, PresetColor> UserHighlightColors { get; set; } = new Dictionary<int, PresetColor>();
    }
}
