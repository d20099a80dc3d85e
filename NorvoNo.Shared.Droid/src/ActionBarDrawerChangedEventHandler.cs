using Android.OS;
using Android.Views;

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Event delegate for <b>ActionBarDrawerChangedEventHandler</b>.
    /// </summary>
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
