/*
 * Wraps a calendar control as a Xamarin.Forms view. Bindable properties hold the first weekday,
 * display mode, selected date, visible date, event data source and three commands. Actions that
 * need the control itself go out through events. SetSelectedDate, ReloadData and the two
 * visible-range getters only raise events: the subscribed handler does the work and, for the
 * getters, supplies the answer. With no subscriber, the methods do nothing and the getters return
 * null. The constructor seeds the starting state from user settings and today's date.
 */
using System;
using Xamarin.Forms;
using NorvoNo.UI;
using System.Windows.Input;
using System.Linq;

namespace NorvoNo
{
    public class CalendarView : View
    {
        /// <summary>
        /// Each property is backed by a BindableProperty, so it can be data-bound and its changes
        /// are reported through the standard property change notifications.
        /// </summary>
        public static readonly BindableProperty FirstDayOfWeekProperty =
            BindableProperty.Create(
                propertyName: nameof(FirstDayOfWeek),
                returnType: typeof(int),
                declaringType: typeof(CalendarView),
                defaultValue: null);

        public static readonly BindableProperty ModeProperty =
            BindableProperty.Create(
                propertyName: nameof(Mode),
                returnType: typeof(CalendarMode),
                declaringType: typeof(CalendarView),
                defaultValue: null);

        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(
                propertyName: nameof(SelectedDate),
                returnType: typeof(DateTime),
                declaringType: typeof(CalendarView),
                defaultValue: null);

        public static readonly BindableProperty VisibleRangeDateProperty =
            BindableProperty.Create(
                propertyName: nameof(VisibleRangeDate),
                returnType: typeof(DateTime),
                declaringType: typeof(CalendarView),
                defaultValue: null);

        public static readonly BindableProperty EventsDatasourceProperty =
            BindableProperty.Create(
                propertyName: nameof(EventsDatasource),
                returnType: typeof(ICalendarEventsDataSource),
                declaringType: typeof(CalendarView),
                defaultValue: null);

        /// <summary>
        /// Raised by SetSelectedDate with the target date and the animation flag; that path never
        /// writes SelectedDate itself.
        /// </summary>
        public event Action<DateTime, bool> SetSelectedDateRequested;
        public event Action ReloadDataRequested;
        /// <summary>
        /// If several handlers are attached to a Func event, the result of the last one is
        /// returned, so each visible-range getter expects a single provider.
        /// </summary>
        public event Func<DateTime> VisibleRangeStartDateRequested;
        public event Func<int> VisibleRangeLengthRequested;

        public CalendarView()
        {
            // The stored setting is clamped into 0..6: a stored 9 becomes 6 and -1 becomes 0, so
            // the constructor leaves a valid weekday index.
            FirstDayOfWeek = AlrivanServices.UserSettings.FirstDayOfWeek;
            FirstDayOfWeek = Math.Max(FirstDayOfWeek, 0);
            FirstDayOfWeek = Math.Min(FirstDayOfWeek, 6);
            Mode = AlrivanServices.UserSettings.CalendarMode;
            // Both dates start at midnight of the current local day.
            SelectedDate = DateTime.Now.Date;
            VisibleRangeDate = SelectedDate;
        }

        public int FirstDayOfWeek
        {
            get { return (int)GetValue(FirstDayOfWeekProperty); }
            set { SetValue(FirstDayOfWeekProperty, value); }
        }

        public CalendarMode Mode
        {
            get { return (CalendarMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public DateTime SelectedDate
        {
            get { return (DateTime)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        public DateTime VisibleRangeDate
        {
            get { return (DateTime)GetValue(VisibleRangeDateProperty); }
            set { SetValue(VisibleRangeDateProperty, value); }
        }

        public ICalendarEventsDataSource EventsDatasource
        {
            get { return (ICalendarEventsDataSource)GetValue(EventsDatasourceProperty); }
            set { SetValue(EventsDatasourceProperty, value); }
        }

        /// <summary>
        /// Only forwards the request; with no subscriber, the call is ignored.
        /// </summary>
        public void SetSelectedDate(DateTime date, bool animated)
        {
            SetSelectedDateRequested?.Invoke(date, animated);
        }

        public static readonly BindableProperty DateSelectedCommandProperty = BindableProperty.Create(nameof(DateSelectedCommand), typeof(ICommand), typeof(CalendarView), null);
        public ICommand DateSelectedCommand
        {
            get => (ICommand)GetValue(DateSelectedCommandProperty);
            set => SetValue(DateSelectedCommandProperty, value);
        }

        public static readonly BindableProperty ModeChangedCommandProperty = BindableProperty.Create(nameof(ModeChangedCommand), typeof(ICommand), typeof(CalendarView), null);
        public ICommand ModeChangedCommand
        {
            get => (ICommand)GetValue(ModeChangedCommandProperty);
            set => SetValue(ModeChangedCommandProperty, value);
        }

        public static readonly BindableProperty VisibleRangeDateChangedCommandProperty = BindableProperty.Create(nameof(VisibleRangeDateChangedCommand), typeof(ICommand), typeof(CalendarView), null);
        public ICommand VisibleRangeDateChangedCommand
        {
            get => (ICommand)GetValue(VisibleRangeDateChangedCommandProperty);
            set => SetValue(VisibleRangeDateChangedCommandProperty, value);
        }

        public void ReloadData()
        {
            ReloadDataRequested?.Invoke();
        }

        /// <summary>
        /// Asks the subscribed handler on every read and gives null when none is attached.
        /// </summary>
        public DateTime? VisibleRangeStartDate
        {
            get => VisibleRangeStartDateRequested?.Invoke();
        }

        /// <summary>
        /// Like VisibleRangeStartDate, this is null without a subscriber.
        /// </summary>
        public int? VisibleRangeLength
        {
            get => VisibleRangeLengthRequested?.Invoke();
        }
    }
}
