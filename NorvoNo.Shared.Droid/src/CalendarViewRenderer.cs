/*
 * Hosts a native calendar view for the Forms calendar element and keeps the two in step in both
 * directions. When the element changes, the renderer unhooks the old element and makes the native
 * view once. It then copies the element's values into the native view and hooks the element's
 * request events, which it answers by calling or reading the native view. Native selection, range
 * and mode events write back to the element's bindable properties and run its commands. The
 * property-changed handler pushes element values down only when they differ, so the two directions
 * do not feed each other. Dispose detaches both sides.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.CalendarView), typeof(NorvoNo.Shared.Droid.CalendarViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Joins the Forms calendar to the native one: the element's requests go to the native view,
    /// and the native selection, range and mode changes come back as the element's values and
    /// commands.
    /// </summary>
    public class CalendarViewRenderer : ViewRenderer<NorvoNo.CalendarView, CalendarView>
    {
        /// <summary>
        /// The context is kept by the base and is used later to create the native view.
        /// </summary>
        public CalendarViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<NorvoNo.CalendarView> e)
        {
            base.OnElementChanged(e);

            // Unhooks the old element so a reused renderer stops answering requests from an
            // element it no longer shows.
            if (e.OldElement != null)
            {
                e.OldElement.SetSelectedDateRequested -= Element_SetSelectedDateRequested;
                e.OldElement.ReloadDataRequested -= Element_ReloadDataRequested;
                e.OldElement.VisibleRangeStartDateRequested -= Element_VisibleRangeStartDateRequested;
                e.OldElement.VisibleRangeLengthRequested -= Element_VisibleRangeLengthRequested;
            }

            if (e.NewElement != null)
            {
                // The native view is made only once. A renderer moved to a new element keeps the
                // same view, so the native handlers are never added twice.
                if (Control == null)
                {
                    var calendar = new CalendarView(Context);
                    calendar.SelectionChanged += Control_SelectionChanged;
                    calendar.RangeChanged += Control_RangeChanged;
                    calendar.ModeChanged += Control_ModeChanged;
                    SetNativeControl(calendar);
                }

                // All values are copied before the request events are hooked, so the native view
                // is set up before the element can call into it.
                Control.FirstDayOfWeek = e.NewElement.FirstDayOfWeek;
                Control.Mode = e.NewElement.Mode;
                Control.EventsDataSource = e.NewElement.EventsDatasource;
                Control.SelectedDate = e.NewElement.SelectedDate;
                Control.VisibleRangeDate = e.NewElement.VisibleRangeDate;

                e.NewElement.SetSelectedDateRequested += Element_SetSelectedDateRequested;
                e.NewElement.ReloadDataRequested += Element_ReloadDataRequested;
                e.NewElement.VisibleRangeStartDateRequested += Element_VisibleRangeStartDateRequested;
                e.NewElement.VisibleRangeLengthRequested += Element_VisibleRangeLengthRequested;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The equality checks stop a loop. Control_SelectionChanged sets Element.SelectedDate,
            // and this handler then sees equal values and leaves the native view alone.
            // FirstDayOfWeek and the data source have no such check and are always reassigned.
            if (e.PropertyName == NorvoNo.CalendarView.SelectedDateProperty.PropertyName && Control.SelectedDate != Element.SelectedDate)
                Control.SelectedDate = Element.SelectedDate;
            else if (e.PropertyName == NorvoNo.CalendarView.VisibleRangeDateProperty.PropertyName && Control.VisibleRangeDate != Element.VisibleRangeDate)
                Control.VisibleRangeDate = Element.VisibleRangeDate;
            else if (e.PropertyName == NorvoNo.CalendarView.ModeProperty.PropertyName && Control.Mode != Element.Mode)
                Control.SetMode(Element.Mode, false);
            else if (e.PropertyName == NorvoNo.CalendarView.FirstDayOfWeekProperty.PropertyName)
                Control.FirstDayOfWeek = Element.FirstDayOfWeek;
            else if (e.PropertyName == NorvoNo.CalendarView.EventsDatasourceProperty.PropertyName)
                Control.EventsDataSource = Element.EventsDatasource;
        }

        /// <summary>
        /// The element is then set from the native value, not from date, so it holds whatever the
        /// control ended up with.
        /// </summary>
        private void Element_SetSelectedDateRequested(DateTime date, bool animated)
        {
            Control.SetSelectedDate(date, animated);
            Element.SelectedDate = Control.SelectedDate;
        }

        private void Element_ReloadDataRequested()
        {
            Control.ReloadEvents();
        }

        /// <summary>
        /// These request handlers return values; the element calls them to read the native view's
        /// current visible range.
        /// </summary>
        private DateTime Element_VisibleRangeStartDateRequested()
        {
            return Control.VisibleRangeStartDate;
        }

        private int Element_VisibleRangeLengthRequested()
        {
            return Control.VisibleRangeLength;
        }

        /// <summary>
        /// The property is set before the command runs, so a command that reads the element sees
        /// the new date. When no command is set, nothing runs.
        /// </summary>
        private void Control_SelectionChanged(object sender, EventArgs e)
        {
            Element.SelectedDate = Control.SelectedDate;
            Element.DateSelectedCommand?.Execute(Control.SelectedDate);
        }

        private void Control_RangeChanged(object sender, EventArgs e)
        {
            Element.VisibleRangeDate = Control.VisibleRangeDate;
            Element.VisibleRangeDateChangedCommand?.Execute(Control.VisibleRangeDate);
        }

        private void Control_ModeChanged(object sender, EventArgs e)
        {
            Element.Mode = Control.Mode;
            Element.ModeChangedCommand?.Execute(Control.Mode);
        }

        /// <summary>
        /// Handlers are removed only when disposing, so neither the element's requests nor the
        /// native events reach this renderer afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                Element.SetSelectedDateRequested -= Element_SetSelectedDateRequested;
                Element.ReloadDataRequested -= Element_ReloadDataRequested;
                Element.VisibleRangeStartDateRequested -= Element_VisibleRangeStartDateRequested;
                Element.VisibleRangeLengthRequested -= Element_VisibleRangeLengthRequested;
            }
            if (disposing && Control != null)
            {
                Control.SelectionChanged -= Control_SelectionChanged;
                Control.RangeChanged -= Control_RangeChanged;
                Control.ModeChanged -= Control_ModeChanged;
            }

            base.Dispose(disposing);
        }
    }
}
