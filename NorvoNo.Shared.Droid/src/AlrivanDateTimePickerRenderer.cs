/*
 * Connects AlrivanDateTimePicker to native Android dialogs. When the element arrives, its date and
 * time labels get commands. These ask the hosting FormsAppCompatActivity to show a date or time
 * picker, seeded with the current value or now. Each callback merges only the picked part into the
 * existing value: a new date keeps the old hour, minute and second, and a new time keeps the old
 * year, month and day. A null result from the date dialog clears the value.
 */
using System;

using Android.App;
using Android.Content;
using Android.Widget;

using AndroidX.AppCompat.App;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.AlrivanDateTimePicker), typeof(NorvoNo.Shared.Droid.AlrivanDateTimePickerRenderer))]

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Opens native date and time pickers when the labels of the picker are tapped.
    /// </summary>
    public class AlrivanDateTimePickerRenderer : VisualElementRenderer<Grid>
    {
        #region Constructors

        public AlrivanDateTimePickerRenderer(Context context)
            :
            base(context)
        {
        }

        #endregion

        #region Overrides
        protected override void OnElementChanged(ElementChangedEventArgs<Grid> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is AlrivanDateTimePicker element)
            {
                // Any commands already on the labels are replaced, and each new element gets
                // commands bound to this renderer's Element at tap time.
                element.DateLabel.Command = new Command(OnDateTapped);
                element.TimeLabel.Command = new Command(OnTimeTapped);
            }
        }

        #endregion

        #region Methods
        private void OnDateTapped()
        {
            if (Element is AlrivanDateTimePicker dtp)
            {
                // The view context is unwrapped to reach the activity; if it is not a
                // FormsAppCompatActivity, the tap does nothing.
                var ctx = Context.GetBaseContext() as FormsAppCompatActivity;
                ctx?.ShowDatePicker(
                    dtp.DateTimeOrNow,
                    OnDateChanged,
                    dtp.AllowNullDate,
                    dtp.MinimumDate,
                    dtp.MaximumDate);
            }
        }

        private void OnTimeTapped()
        {
            if (Element is AlrivanDateTimePicker dtp)
            {
                var ctx = Context.GetBaseContext() as FormsAppCompatActivity;
                ctx?.ShowTimePicker(dtp.DateTimeOrNow, OnTimeChanged);
            }
        }

        private void OnDateChanged(DateTime? date)
        {
            if (!(Element is AlrivanDateTimePicker dtp))
                return;

            if (date.HasValue)
            {
                var dt = dtp.DateTimeOrNow;
                // Example: the current value is 10:30:15 and a new day is picked, so the result is
                // that day at 10:30:15; milliseconds and DateTimeKind are not carried over.
                dtp.DateTime = new DateTime(date.Value.Year,
                    date.Value.Month,
                    date.Value.Day,
                    dt.Hour,
                    dt.Minute,
                    dt.Second);
            }
            else
                dtp.DateTime = null;
        }

        private void OnTimeChanged(DateTime time)
        {
            if (Element is AlrivanDateTimePicker dtp)
            {
                var dt = dtp.DateTimeOrNow;
                // The date part comes from the current value, or from now when none is set, so
                // picking a time on an empty picker yields today at that time.
                dtp.DateTime = new DateTime(dt.Year,
                    dt.Month,
                    dt.Day,
                    time.Hour,
                    time.Minute,
                    time.Second);
            }
        }

        #endregion
    }
}
