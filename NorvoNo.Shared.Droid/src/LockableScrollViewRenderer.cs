/*
 * Renderer for LockableScrollView that stops the native scroll view from handling or intercepting
 * touches while the element's IsLocked is true.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.LockableScrollView), typeof(NorvoNo.Shared.Droid.LockableScrollViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class LockableScrollViewRenderer : ScrollViewRenderer
    {
        public LockableScrollViewRenderer(Context context) : base(context) { }

        /// <summary>
        /// When locked, base is never called and false is returned, so the view does not scroll; if
        /// the element is not a LockableScrollView, base behavior applies.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent ev)
        {
            bool locked = false;
            LockableScrollView scrollView = Element as LockableScrollView;
            if (scrollView != null)
                locked = scrollView.IsLocked;

            return !locked && base.OnTouchEvent(ev);
        }

        /// <summary>
        /// Returning false while locked also keeps the scroll view from taking touches away from
        /// its children.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            bool locked = false;
            LockableScrollView scrollView = Element as LockableScrollView;
            if (scrollView != null)
                locked = scrollView.IsLocked;

            return !locked && base.OnInterceptTouchEvent(ev);
        }
    }
}
