/*
 * Shows a 12-hour time picker as a dialog fragment and reports the chosen time through a callback.
 * The picker starts at the hour and minute of currentTime. When the user sets a time,
 * OnTimeChanged keeps the date of currentTime and replaces its time of day. The dialog's colours
 * are applied on the first show, because the window and buttons are restyled only once the dialog
 * is being shown. The dialog is dismissed on pause and the callback is dropped on destroy, so no
 * stale delegate is called later.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.AppCompat.App;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
    public class TimePickerDialogFragment : AppCompatDialogFragment
    {
        DateTime currentTime;
        Action<DateTime> onTimeChanged;

        /// <summary>
        /// Leaves currentTime at its default of 00:00 and sets no callback, so a fragment created
        /// this way reports nothing.
        /// </summary>
        public TimePickerDialogFragment()
        {
        }

        public TimePickerDialogFragment(DateTime currentTime, Action<DateTime> onTimeChanged)
        {
            this.currentTime = currentTime;
            this.onTimeChanged = onTimeChanged;
        }

        public override Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            var dialog = new TimePickerDialog(
                Activity, Resource.Style.AlertDialogStyle,
                OnTimeChanged, currentTime.Hour, currentTime.Minute, false);

            // Declared before assignment, so the lambda can unsubscribe itself and runs only on
            // the first show.
            EventHandler onShow = null;
            onShow = (sender, e) =>
            {
                dialog.ShowEvent -= onShow;
                dialog.Window.SetBackgroundDrawable(new ColorDrawable(PresentationTheme.CustomAppTheme.DialogBackgroundColor.ToAndroid()));

                // A button the dialog lacks returns null and is skipped.
                dialog.GetButton((int)DialogButtonType.Positive)?.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
                dialog.GetButton((int)DialogButtonType.Negative)?.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
                dialog.GetButton((int)DialogButtonType.Neutral)?.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
            };
            dialog.ShowEvent += onShow;

            return dialog;
        }

        public override void OnPause()
        {
            base.OnPause();
            Dialog?.Dismiss();
        }

        public override void OnDestroy()
        {
            onTimeChanged = null;
            base.OnDestroy();
        }

        private void OnTimeChanged(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // Seconds are reset to zero and the kind is set to Local. For example, 2:30 picked on
            // a date keeps that date and gives 02:30:00.
            currentTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, e.HourOfDay,
                e.Minute, 0, DateTimeKind.Local);
            if (null != onTimeChanged)
            {
                onTimeChanged(currentTime);
            }
        }
    }
}
