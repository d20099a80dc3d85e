using Android.Content;
using Android.Views.InputMethods;

using AndroidX.AppCompat.Widget;

using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// This control is provided as a workaround to disable scrolling on a Spinner control (Android XML Tag: Spinner)
    /// Reference: https://stackoverflow.com/questions/2562248/how-to-keep-onitemselected-from-firing-off-on-a-newly-instantiated-android-spinn
    /// </summary>
    public class FixedScrollSpinner : AppCompatSpinner
    {
        public FixedScrollSpinner(Context context) : base(context)
        { }

        public FixedScrollSpinner(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        { }

        public FixedScrollSpinner(Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        { }

        /// <summary>
        /// NOTE:	Assigned and set to True in <see cref="PerformClick"/>.
        /// </summary>
        bool isInsidePerformClick;

        /// <summary>
        /// Fake out <see cref="PerformClick"/> to have it return 0; we never want to handle the selection here; always in the AdapterView listener.
        /// </summary>
        public override int SelectedItemPosition
        {
            // Returning 0 during PerformClick means the dropdown opens from the first item and no
            // selection is fired from here; selections are handled only by the AdapterView
            // listener.
            get
            {
                return isInsidePerformClick ? 0 : base.SelectedItemPosition;
            }
        }

        public override bool PerformClick()
        {
            // The keyboard is hidden before the dropdown opens, so the popup is not covered by the
            // soft input.
            HideKeyboard();
            isInsidePerformClick = true;
            // The flag must be cleared on the line after the base call. If it were left set, every
            // later read of SelectedItemPosition would report 0.
            var handled = base.PerformClick();	// Calls SelectedItemPosition which returns 0 since isInsidePerformClick == true
            isInsidePerformClick = false;
            return handled;
        }

        /// <summary>
        /// Reference: https://stackoverflow.com/questions/7789514/how-to-hide-keyboard-in-android
        /// </summary>
        void HideKeyboard()
        {
            InputMethodManager inputMethodManager = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);

            inputMethodManager.HideSoftInputFromWindow(WindowToken, HideSoftInputFlags.None);
            // Focus is taken from the text input that had it, so the keyboard does not reopen when
            // the popup closes.
            this.RequestFocusFromTouch();
        }
    }
}
