/*
 * Fades its wrapped view in when it is wrapped, and fades it out before it is removed from a
 * container.
 */
using Android.Runtime;
using Android.Views;
using Java.Lang;
using AndroidX.Core.View;

namespace NorvoNo.Shared.Droid
{
    public class CoreFadingView : CoreGenericView
    {
        public CoreFadingView(View view)
            : base(view)
        {
            // The alpha set before wrapping is the target, so a view prepared at 0.3 fades from 0
            // to 0.3, not to full opacity.
            var currentAlpha = view.Alpha;
            view.Alpha = 0f;
            view.Animate().Alpha(currentAlpha).Start();
        }

        public override void RemoveFrom(ViewGroup container)
        {
            // The view stays in the container until the fade ends. Only then does the base removal
            // run.
            ViewCompat.Animate(View).Alpha(0f).WithEndAction(new Runnable(() => { base.RemoveFrom(container); })).Start();
        }
    }
}
