/*
 * Wraps the AppCompat drawer toggle so that each drawer callback (closed, opened, slide, state
 * change) is first raised as a C# event with an ActionBarDrawerEventArgs and then passed on to the
 * base toggle. Only the fields that match the callback are filled in. IsIconPositionFixed, off by
 * default, makes the base toggle see a slide offset of 0, so the icon does not animate while the
 * drawer moves, while the event handlers still get the real offset. The last state reported is
 * kept in State.
 */
using Android.App;
using Android.Views;

using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.DrawerLayout.Widget;

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Event data for the Open, Closed, Slide and State changes of a DrawerLayout control.
    /// Reference: http://stackoverflow.com/questions/25475797/android-navigation-drawer-how-do-i-set-a-listener-for-when-a-drawer-is-opened-c
    /// </summary>
    public class ActionBarDrawerEventArgs : System.EventArgs
    {
        /// <summary>
        /// Set for opened, closed and slide events; left null for state changes.
        /// </summary>
        public View DrawerView { get; set; }

        /// <summary>
        /// The drawer's real offset, from 0 when closed to 1 when fully open; passed unchanged even
        /// when IsIconPositionFixed feeds 0 to the base toggle.
        /// </summary>
        public float SlideOffset { get; set; }

        /// <summary>
        /// Filled only by OnDrawerStateChanged with the state value DrawerLayout reports.
        /// </summary>
        public int NewState { get; set; }
    }

    /// <summary>
    /// Custom ActionBar drawer toggle user interface control.  This will provide customization for
    /// drawer icon that toggles visibility of the ListView based on the Open and Closed states.
    /// </summary>
    public class CustomActionBarDrawerToggle : ActionBarDrawerToggle
    {
        /// <summary>
        /// When true, the base toggle gets offset 0 in OnDrawerSlide and again after
        /// OnDrawerOpened, which holds the icon in its closed form.
        /// </summary>
        public bool IsIconPositionFixed { get; set; }

        public CustomActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, toolbar, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
            IsIconPositionFixed = false;
        }

        public override void OnDrawerClosed(View drawerView)
        {
            if (DrawerClosed != null)
            {
                DrawerClosed(this, new ActionBarDrawerEventArgs
                {
                    DrawerView = drawerView
                });
            }
            // Handlers run before the base toggle updates the icon and content description.
            base.OnDrawerClosed(drawerView);
        }

        public override void OnDrawerOpened(View drawerView)
        {
            if (DrawerOpened != null)
            {
                DrawerOpened(this, new ActionBarDrawerEventArgs
                {
                    DrawerView = drawerView
                });
            }
            base.OnDrawerOpened(drawerView);

            // The base open handler moves the icon to its open form, so the offset is reset to 0
            // right after it.
            if (this.IsIconPositionFixed)
            {
                base.OnDrawerSlide(drawerView, 0); // Don't let the icon spin (jump) on the opening the device
            }
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            if (DrawerSlide != null)
            {
                DrawerSlide(this, new ActionBarDrawerEventArgs
                {
                    DrawerView = drawerView,
                    SlideOffset = slideOffset
                });
            }
            // Only the base toggle sees the forced 0; the event above already got the true offset.
            base.OnDrawerSlide(drawerView, this.IsIconPositionFixed ? 0 : slideOffset);
        }

        public override void OnDrawerStateChanged(int newState)
        {
            if (DrawerStateChanged != null)
            {
                DrawerStateChanged(this, new ActionBarDrawerEventArgs
                {
                    NewState = newState
                });
            }

            // Stored before the base call, so handlers of DrawerStateChanged still read the
            // previous State.
            this.State = newState;
            base.OnDrawerStateChanged(newState);
        }

        public int State
        {
            get;
            private set;
        }

        /// <summary>
        /// Each event fires from its matching override, and only when a handler is attached.
        /// </summary>
        public event ActionBarDrawerChangedEventHandler DrawerClosed;
        public event ActionBarDrawerChangedEventHandler DrawerOpened;
        public event ActionBarDrawerChangedEventHandler DrawerSlide;
        public event ActionBarDrawerChangedEventHandler DrawerStateChanged;
    }
}
