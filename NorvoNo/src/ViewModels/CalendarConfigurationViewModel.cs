/*
 * Keeps the calendar display choices and the per-user highlight colours, all stored as one
 * CalendarSettings object in the settings repository. The choices are which device calendars and
 * which users' calendars are shown. Load copies the selections from a snapshot of the stored
 * settings, which is read once on first use. SetCalendarVisible and Clear edit the in-memory
 * lists, and Save writes the selections into a fresh read of the stored settings. Other view
 * models call the static CurrentSettings and GetUserHighlightColor without an instance. A separate
 * boolean key records whether calendar permission was declined.
 */
using System.Collections.Generic;
using NorvoNo.Calendar;
using NorvoNo.Presentation;
using static NorvoNo.ServiceContainer;
using System.Linq;

namespace NorvoNo.ViewModels
{
    public class CalendarConfigurationViewModel
    {
        private const string DidDeclinePermissionsKey = "Calendars.DidDeclinePermissionsKey";

        IUserSettings userSettings;
        ICalendarProvider calendarProvider;

        public CalendarConfigurationViewModel()
        {
            userSettings = Resolve<IUserSettings>();
            calendarProvider = Resolve<ICalendarProvider>();
        }

        /// <summary>
        /// The snapshot is read once and reused afterwards, so a Load that follows a Save still
        /// sees the first snapshot's object.
        /// </summary>
        CalendarSettings savedSettings => _savedSettings ?? (_savedSettings = CurrentSettings);
        CalendarSettings _savedSettings;

        public static CalendarSettings CurrentSettings
        {
            // A new CalendarSettings is passed as the fallback value for when nothing is stored
            // under the key.
            get => Settings.GetAsObject(nameof(CalendarSettings), new CalendarSettings());
            set
            {
                Settings.PutAndSaveObject(nameof(CalendarSettings), value);
            }
        }

        /// <summary>
        /// Gives each user a lasting colour: an existing assignment is returned as is, and
        /// otherwise the next colour is picked round-robin from the number of users already
        /// assigned. Example: with 12 users stored, 12 % 10 = 2, so the new user gets PresetColor
        /// value 3; the numeric values handed out run from 1 to 10.
        /// </summary>
        public static PresetColor GetUserHighlightColor(int userId)
        {
            var settings = CurrentSettings;
            if (!settings.UserHighlightColors.TryGetValue(userId, out var color))
            {
                var numberOfAvailableHighlightColors = 10;
                var i = (settings.UserHighlightColors.Count) % numberOfAvailableHighlightColors;
                color = (PresetColor)(i + 1);

                settings.UserHighlightColors[userId] = color;
                // Assigning the property persists the new colour at once, so later calls reuse it,
                // even calls from other instances.
                CurrentSettings = settings;
            }
            return color;
        }

        public int UserId => userSettings.UserID;
        
        public List<int> UserCalendarSelection { get; set; } = new List<int>();
        List<string> visibleCalendars = new List<string>();

        /// <summary>
        /// Adds an id at most once, so the list never holds duplicates; hiding an id that is not in
        /// the list does nothing.
        /// </summary>
        public void SetCalendarVisible(string id, bool isVisible)
        {
            if (isVisible)
            {
                if (!visibleCalendars.Contains(id))
                {
                    visibleCalendars.Add(id);
                }
            }
            else
            {
                visibleCalendars.Remove(id);
            }
        }

        public bool IsCalendarVisible(string id)
        {
            return visibleCalendars.Contains(id);
        }

        /// <summary>
        /// True when any calendar of the account is visible; an account whose calendar list is null
        /// counts as having none.
        /// </summary>
        public bool HasVisibleCalendars(DeviceCalendarAccount account)
        {
            var visibleCalendar = account.Calendars?.FirstOrDefault(x => IsCalendarVisible(x.Id));
            return visibleCalendar != null;
        }

        public void Load()
        {
            // Load takes the snapshot's own list objects rather than copies, so later edits
            // through this instance change them in place.
            visibleCalendars = savedSettings.VisibleDeviceCalendars;
            UserCalendarSelection = savedSettings.VisibleUserCalendars;
        }

        public void Save()
        {
            // Updates only the calendar selections on the stored settings, so any other stored
            // values, including user highlight colours, are kept.
            var settings = CurrentSettings;
            settings.VisibleDeviceCalendars = visibleCalendars;
            settings.VisibleUserCalendars = UserCalendarSelection;
            CurrentSettings = settings;
        }

        public void Clear()
        {
            // The device selection is replaced with a new list, but the user selection is emptied
            // in place, which also empties any other reference to that same list, such as the
            // snapshot's after Load.
            visibleCalendars = new List<string>();
            UserCalendarSelection.Clear();
        }

        public bool HasCalendarPermission()
        {
            return calendarProvider.HasPermission();
        }

        public bool DidDeclineCalendarPermission
        {
            get
            {
                return Settings.GetAsBoolean(DidDeclinePermissionsKey);
            }
            set
            {
                Settings.PutAndSave(DidDeclinePermissionsKey, value);
            }
        }
        
        /// <summary>
        /// Resolved on every access rather than kept in a field.
        /// </summary>
        static ISettingsRepository Settings => Resolve<ISettingsRepository>();
    }
}
