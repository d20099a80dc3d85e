/*
 * Shows the platform date picker inside a dialog fragment and passes the user's choice to a
 * callback: the picked date, or null when the optional Delete button is pressed. Optional minimum
 * and maximum dates limit the picker. The dialog's background and button colors are applied from
 * the app theme when the dialog is first shown. The callback is dropped when the fragment is
 * destroyed.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content;
using AndroidX.AppCompat.App;
using Android.Graphics.Drawables;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
    public class DatePickerDialogFragment : AppCompatDialogFragment

    {
        private Action<DateTime?> onDateSet;
        private DateTime currentDate;
        private bool allowRemove;
        private DateTime? minDate;
        private DateTime? maxDate;

        public DatePickerDialogFragment()
        {
            //Constructor needed for Android when destroying the activity
        }

        /// <summary>
        /// allowRemove adds a neutral Delete button that reports null. A null minDate or maxDate
        /// leaves that bound unset.
        /// </summary>
        public DatePickerDialogFragment(DateTime currentDate, Action<DateTime?> onDateSet, bool allowRemove, DateTime? minDate, DateTime? maxDate)
        {
            this.currentDate = currentDate;
            this.onDateSet = onDateSet;
            this.allowRemove = allowRemove;
            this.minDate = minDate;
            this.maxDate = maxDate;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Android's DatePickerDialog uses zero-based months, so March (Month 3) is passed as
            // 2.
            var dialog = new DatePickerDialog(Activity, Resource.Style.AlertDialogStyle, DateSet, currentDate.Year, currentDate.Month - 1, currentDate.Day);

            // DatePicker expects its bounds as milliseconds since the Unix epoch, which
            // CalendarProvider computes from the DateTime.
            if (minDate != null)
                dialog.DatePicker.MinDate = CalendarProvider.GetDateTimeMS(minDate.Value);
            if (maxDate != null)
                dialog.DatePicker.MaxDate = CalendarProvider.GetDateTimeMS(maxDate.Value);

            if (allowRemove)
            {
                dialog.SetButton((int)DialogButtonType.Neutral, ResourceName.Delete.ToLocalized(), OnDateRemoved);
            }

            //set the dialog background and button text colors once shown
            EventHandler onShow = null;
            // onShow is declared first so the lambda can unsubscribe itself. The styling then runs
            // once, on the first show.
            onShow = (sender, e) =>
            {
                dialog.ShowEvent -= onShow;

                // The window background can only be replaced once the dialog is showing and its
                // window exists.
                dialog.Window.SetBackgroundDrawable(new ColorDrawable(PresentationTheme.CustomAppTheme.DialogBackgroundColor.ToAndroid()));

                var positiveButton = dialog.GetButton((int)DialogButtonType.Positive);

                if (positiveButton != null)
                {
                    positiveButton.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
                }

                var negativeButton = dialog.GetButton((int)DialogButtonType.Negative);

                if (negativeButton != null)
                {
                    negativeButton.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
                }

                // The neutral button exists only when allowRemove was set. Otherwise GetButton
                // returns null and it is skipped.
                var neutralButton = dialog.GetButton((int)DialogButtonType.Neutral);

                if (neutralButton != null)
                {
                    neutralButton.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
                }
            };
            dialog.ShowEvent += onShow;

            return dialog;
        }

        /// <summary>
        /// The callback is cleared after reporting null, so any later call into this fragment's
        /// handlers does nothing.
        /// </summary>
        private void OnDateRemoved(object sender, DialogClickEventArgs e)
        {
            if (onDateSet != null)
            {
                onDateSet(null);
                onDateSet = null;//clean reference since we don't need it anymore to avoid leak
            }
        }

        /// <summary>
        /// Without a callback, for example when the parameterless constructor was used, the picked
        /// date is ignored.
        /// </summary>
        private void DateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            if (onDateSet != null)
            {
                onDateSet(e?.Date);
            }
        }

        /// <summary>
        /// Releasing the callback here stops the destroyed fragment from holding on to whatever the
        /// callback captured.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            onDateSet = null;//clean reference since we don't need it anymore to avoid leak
        }
    }
}
