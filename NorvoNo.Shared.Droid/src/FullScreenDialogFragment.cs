/*
 * Implements a dialog fragment that fills the screen on devices that are not large-format and
 * shows as a normal dialog on large ones. The constructor writes this choice into the Arguments
 * bundle through SetFullScreen, and IsFullScreen reads it back. Because the flag lives in
 * Arguments and not in a field, it is kept when the framework recreates the fragment. When full
 * screen, OnStart colours the dialog window's status bar. Subclasses assign the protected toolbar
 * before OnResume, which attaches its click handlers; OnPause removes them, so each subscription
 * is paired. By default, tapping navigation dismisses the dialog and menu clicks do nothing.
 */
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
    public class FullScreenDialogFragment : DialogFragment
    {
        private const string FullScreenKey = "IsFullScreen";
        protected Toolbar toolbar;
        public FullScreenDialogFragment()
        {
            SetFullScreen(!PlatformHelper.IsLargeFormat);
        }

        public void SetFullScreen(bool isFullScreen)
        {
            var args = Arguments;
            if (args == null)
            {
                args = new Bundle();
                Arguments = args;
            }
            args.PutBoolean(FullScreenKey, isFullScreen);
        }

        protected bool IsFullScreen
        {
            get
            {
                if (Arguments == null)
                    return false;
                return Arguments.GetBoolean(FullScreenKey);
            }
        }

        public override void OnStart()
        {
            if (IsFullScreen)
            {
                Dialog.Window.SetAlrivanStatusBarColor();
            }
            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();

            if (toolbar != null)
            {
                toolbar.MenuItemClick += OnMenuItemClick;
                toolbar.NavigationClick += OnNavigationClick;
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            if (toolbar != null)
            {
                toolbar.MenuItemClick -= OnMenuItemClick;
                toolbar.NavigationClick -= OnNavigationClick;
            }
        }

        protected virtual void OnMenuItemClick(object sender, Toolbar.MenuItemClickEventArgs e)
        {
        }

        protected virtual void OnNavigationClick(object sender, Toolbar.NavigationClickEventArgs e)
        {
            Dismiss();
        }
    }
}
