/*
 * A ScrollView that raises ScrollChanged both when its scroll offset changes and after each global
 * layout pass of its view tree. Layout changes that move content without scrolling are therefore
 * reported too. The layout listener is registered only while the view is attached to a window.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace NorvoNo.Shared.Droid
{
    public class CustomScrollView : ScrollView, ViewTreeObserver.IOnGlobalLayoutListener
    {
        public CustomScrollView(Context context) : base(context)
        {
        }

        public CustomScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        protected override void OnDetachedFromWindow()
        {
            ViewTreeObserver.RemoveOnGlobalLayoutListenerSafe(this);
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// This is raised for every global layout of the whole tree, not only for this view, so
        /// subscribers may be called often.
        /// </summary>
        public void OnGlobalLayout()
        {
            ScrollChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ScrollChanged;

        /// <summary>
        /// The base runs first, so the new offsets are already in place when subscribers read them.
        /// </summary>
        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);
            ScrollChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
