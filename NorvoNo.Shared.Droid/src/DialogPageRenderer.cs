/*
 * Renders DialogPage on Android and feeds it two values from the window. DialogPadding is the
 * theme dialog padding plus the left and right system and navigation bar insets, converted to
 * device-independent units. KeyboardOffset is how far the visible window frame falls short of this
 * view's bottom. OnLayout computes both. While attached to a window, a global layout listener
 * watches the visible frame height and requests a new layout when it changes, as happens when the
 * keyboard opens or closes. A gesture detector turns single taps that reach this view into an
 * asynchronous dismissal through the dialog presenter.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

using AndroidX.Core.Graphics;
using AndroidX.Core.View;

using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.DialogPage), typeof(NorvoNo.Shared.Droid.DialogPageRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class DialogPageRenderer : PageRenderer, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Makes Dispose run only once, and makes OnTouchEvent stop using the detector after
        /// disposal.
        /// </summary>
        private bool disposed;
        private GestureDetectorCompat gestureDetector;
        /// <summary>
        /// Visible frame captured at the last OnLayout; OnGlobalLayout compares its height against
        /// a fresh frame to detect keyboard changes.
        /// </summary>
        private Rect visibleRect;

        public DialogPageRenderer(Context context) : base(context)
        {
            gestureDetector = new GestureDetectorCompat(context, new DialogPageGestureOnGestureListener());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;

            // The detector is released only on managed disposal; the base disposal always runs
            // after it.
            if (disposing)
                gestureDetector.Dispose();

            base.Dispose(disposing);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var activity = Context as Android.App.Activity;
            if (Element is DialogPage page)
            {
                // Compute the visible area in case the keyboard is shown
                visibleRect = new Rect();
                // If the context is not an Activity, the rectangle stays at all zeros.
                activity?.Window?.DecorView?.GetWindowVisibleDisplayFrame(visibleRect);

                // Compute the padding for the page
                var windowInsets = WindowInsetsCompat.ToWindowInsetsCompat(RootWindowInsets);
                var systemBarInsets = windowInsets.GetInsets(WindowInsetsCompat.Type.SystemBars());
                var navigationInsets = windowInsets.GetInsets(WindowInsetsCompat.Type.NavigationBars());
                // Only the left and right edges take the bar insets, converted from pixels; the
                // top and bottom use the theme padding alone.
                var thickness = new Xamarin.Forms.Thickness
                {
                    Left = Context.FromPixels(systemBarInsets.Left + navigationInsets.Left) + FormThemes.DialogPadding.Left,
                    Top = FormThemes.DialogPadding.Top,
                    Right = Context.FromPixels(systemBarInsets.Right + navigationInsets.Right) + FormThemes.DialogPadding.Right,
                    Bottom = FormThemes.DialogPadding.Bottom
                };

                // If the keyboard is open, calculate the size, otherwise use 0
                var bottomDiff = b - t - visibleRect.Bottom + systemBarInsets.Top;
                var keyboardOffset = Context.FromPixels(bottomDiff);
                // Compared before the new values are written, so the check sees the old ones.
                var requiresForceLayout = page.DialogPadding != thickness || page.KeyboardOffset != keyboardOffset;
                page.SetValueFromRenderer(DialogPage.DialogPaddingProperty, thickness);
                page.SetValueFromRenderer(DialogPage.KeyboardOffsetProperty, keyboardOffset);

                if (requiresForceLayout)
                {
                    // The layout must be performed as there is a change that it wasn't taken into account
                    // Why? Xamarin add a check to skip the layout when the new and old sizes are the same...
                    // https://github.com/xamarin/Xamarin.Forms/blob/ccbe2b841c373aaf85e8a82de64771b20af5d724/Xamarin.Forms.Platform.Android/Renderers/PageRenderer.cs#L50
                    page.ForceLayout();
                }
                else if (changed)
                {
                    // Perform the layour of the cross-platform block
                    page.Layout(new Xamarin.Forms.Rectangle(Context.FromPixels(l), Context.FromPixels(t),
                        Context.FromPixels(r), Context.FromPixels(b)));
                }

                // The base layout runs only when Element is a DialogPage, after the Forms-side
                // values are updated.
                base.OnLayout(changed, l, t, r, b);
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Registered on the decor view's tree so layouts anywhere in the window reach
            // OnGlobalLayout; OnDetachedFromWindow removes it to keep the pair balanced.
            if (Context is Android.App.Activity activity)
                activity.Window?.DecorView?.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            if (Context is Android.App.Activity activity)
                activity.Window?.DecorView?.ViewTreeObserver?.RemoveOnGlobalLayoutListener(this);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (disposed)
                return false;

            // The detector's answer decides whether the touch is consumed; since OnDown returns
            // true, a gesture starting here is consumed.
            return gestureDetector.OnTouchEvent(e);
        }

        public void OnGlobalLayout()
        {
            if (Context is Android.App.Activity activity)
            {
                var currentVisibleRect = new Rect();
                activity.Window?.DecorView?.GetWindowVisibleDisplayFrame(currentVisibleRect);

                // Only the height is compared, so a change in the frame's width or position alone
                // does not trigger a layout.
                if (visibleRect.Height() != currentVisibleRect.Height())
                    // The keyboard has been displayed or hidden, layout again
                    RequestLayout();
            }
        }

        /// <summary>
        ///     Gesture listener to detect touch events and dismisses the keyboard accordingly.
        /// </summary>
        private class DialogPageGestureOnGestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener
        {
            /// <summary>
            /// Returning true on down is what lets the detector keep receiving the gesture and
            /// report the later single tap.
            /// </summary>
            public bool OnDown(MotionEvent e)
            {
                return true;
            }

            public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                return false;
            }

            public void OnLongPress(MotionEvent e)
            {
            }

            public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
            {
                return false;
            }

            public void OnShowPress(MotionEvent e)
            {
            }

            public bool OnSingleTapUp(MotionEvent e)
            {
                // Any single tap that reaches this view dismisses the dialog page.
                DismissPage();

                return true;
            }

            /// <summary>
            /// The dismissal is started without waiting so the touch callback can return at once.
            /// </summary>
            private async void DismissPage()
            {
                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
            }
        }
    }
}
