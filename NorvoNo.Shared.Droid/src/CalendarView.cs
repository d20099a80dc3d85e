/*
 * An Android ViewGroup hosting a calendar whose logic, state and layout live in
 * CalendarViewContainer. The public properties and methods forward to that container, and its
 * mode, range and selection events are re-raised from this view. Touches go through a
 * GestureDetectorCompat: each tap, scroll and fling becomes a container Tap, Pan or Swipe, and
 * CompleteGesture follows each up or cancel. The detector exists only while the view is attached
 * to a window. Measuring and layout are also handed to the container, which measures children
 * through a callback into MeasureChildWithMargins.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using AndroidX.Core.View;
using NorvoNo.UI;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
    public class CalendarView : ViewGroup, GestureDetector.IOnGestureListener
    {
        private CalendarAndroidStyle style;
        private CalendarViewContainer container;
        private GestureDetectorCompat gestureDetector;

        public CalendarView(Context context)
            : base(context)
        {
            Initialize(context, null);
        }

        public CalendarView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        /// <summary>
        /// Every constructor funnels into Initialize, so the style and container exist before any
        /// property can be read.
        /// </summary>
        public CalendarView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize(context, attrs);

        }

        /// <summary>
        /// Assigning the property never animates. Call SetSelectedDate with animated true for an
        /// animated change.
        /// </summary>
        public System.DateTime SelectedDate
        {
            get
            {
                return container.SelectedDate;
            }

            set
            {
                SetSelectedDate(value, false);
            }
        }

        public void SetSelectedDate(System.DateTime date, bool animated)
        {
            container.SetSelectedDate(date, animated);
        }

        public System.DateTime VisibleRangeDate
        {
            get
            {
                return container.VisibleRangeDate;
            }

            set
            {
                container.VisibleRangeDate = value;
            }
        }

        /// <summary>
        /// Subscribers receive this view as sender and EventArgs.Empty, not the container's event
        /// data.
        /// </summary>
        public event System.EventHandler RangeChanged;
        public event System.EventHandler SelectionChanged;
        public event System.EventHandler ModeChanged;

        public int FirstDayOfWeek
        {
            get
            {
                return container.FirstDayOfWeek;
            }

            set
            {
                container.FirstDayOfWeek = value;
            }
        }

        public ICalendarEventsDataSource EventsDataSource
        {
            get
            {
                return container.EventsDataSource;
            }
            set
            {
                container.EventsDataSource = value;
            }
        }

        public void ReloadEvents()
        {
            container.ReloadEvents();
        }

        public CalendarMode Mode
        {
            get
            {
                return container.Mode;
            }

            set
            {
                container.Mode = value;
            }
        }

        public void SetMode(CalendarMode mode, bool animated)
        {
            container.SetMode(mode, animated);
        }

        /// <summary>
        /// Both range values are read-only here and come straight from the container.
        /// </summary>
        public System.DateTime VisibleRangeStartDate
        {
            get
            {
                return container.VisibleRangeStartDate;
            }
        }

        public int VisibleRangeLength
        {
            get
            {
                return container.VisibleRangeLength;
            }
        }

        /// <summary>
        /// DisableParentRefresher is switched off for the duration of the gesture and switched back
        /// on in OnTouchEvent on up or cancel. Returning true makes the detector report the down
        /// event as handled, so this view keeps receiving the rest of the gesture.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            ViewHelper.EnableParentRefresher(this, false);
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return container.Swipe(velocityX, velocityY);
        }

        public void OnLongPress(MotionEvent e)
        {
            //No op
        }

        /// <summary>
        /// Pan receives the gesture's starting point (e1) and the current point (e2), not the
        /// incremental distances. The container therefore works from total displacement.
        /// </summary>
        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return container.Pan(e1.GetX(), e1.GetY(), e2.GetX(), e2.GetY());
        }

        public void OnShowPress(MotionEvent e)
        {
            //No op
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return container.Tap(e.GetX(), e.GetY());
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            //handle touches first

            if (gestureDetector != null)
            {
                // Cancel counts as an up, so the parent refresher and CompleteGesture are restored
                // even when a parent steals the gesture.
                var isUp = e.ActionMasked == MotionEventActions.Up || e.ActionMasked == MotionEventActions.Cancel;

                if (isUp)
                {
                    // The refresher is re-enabled before the detector sees the event, so this
                    // still happens if the detector throws and must be rebuilt.
                    ViewHelper.EnableParentRefresher(this, true);
                }

                bool result;
                try
                {
                    result = gestureDetector.OnTouchEvent(e);
                }
                catch (System.ArgumentException ex)
                {
                    //There is some magic black bug in the gesture detector, where it sometimes gets into a black hole when
                    //it has to calculate a velocity during scrolling. After the black hole is reached, we need to recreate
                    //the gesture detector.

                    AlrivanServices.CrashReporter.ReportWarning(ex);
                    // The broken detector is discarded and a new one is built. The same event is
                    // then replayed so it is not lost. A second exception from the replay is not
                    // caught.
                    gestureDetector = null;
                    SetupGestureDetector();

                    result = gestureDetector.OnTouchEvent(e);
                }

                // CompleteGesture runs after the detector has processed the up event, so any fling
                // or tap from that event reaches the container first.
                if (isUp)
                {
                    container.CompleteGesture();
                }

                // An unhandled event falls through to the default ViewGroup handling.
                if (result)
                {
                    return true;
                }

            }

            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// All three layout-param overrides make children carry MarginLayoutParams, which
        /// MeasureChildWithMargins in OnMeasure requires. Children without them are rejected and
        /// regenerated by the framework.
        /// </summary>
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new ViewGroup.MarginLayoutParams(Context, attrs);
        }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p)
        {
            return p is ViewGroup.MarginLayoutParams;
        }

        /// <summary>
        /// The container positions all children, using the frame coordinates passed to it.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            container.Layout(l, t, r, b);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The base call is made only for its side effects. SetMeasuredDimension below replaces
            // its result.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            var width = MeasureSpec.GetSize(widthMeasureSpec);
            var height = MeasureSpec.GetSize(heightMeasureSpec);

            // The container decides which children to measure. Each child is measured against this
            // view's full specs with no used space.
            container.Measure(width, height, (view) => {
                MeasureChildWithMargins((view as CoreGenericView).View, widthMeasureSpec, 0, heightMeasureSpec, 0);
            });

            // For example, with a width spec of 400 and a container needing 350, the final width
            // is 400. Width never shrinks below the spec size.
            int neededWidth = (int)container.MeasuredWidth;
            int neededHeight = (int)container.MeasuredHeight;

            // If MeasureSpec mode is AT_MOST, we must not be likely bigger than width/height available, so only
            // expand to take whole height if mode is EXACTLY
            if (MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Exactly)
            {
                neededHeight = height;
            }

            SetMeasuredDimension(System.Math.Max(width, neededWidth), neededHeight);
        }


        /// <summary>
        /// The null check keeps a detector rebuilt after an exception, or one already present, from
        /// being replaced.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            //setup the gesture detector here, because they depend on the navigation state

            if (gestureDetector == null)
            {
                SetupGestureDetector();
            }

            base.OnAttachedToWindow();
        }

        private void SetupGestureDetector()
        {
            gestureDetector = new GestureDetectorCompat(Context, this);
        }

        /// <summary>
        /// While detached the detector is null, so OnTouchEvent goes straight to the base handling.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            gestureDetector = null;

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Without XML attributes the style uses only the theme and resource defaults.
        /// </summary>
        private void Initialize(Context context, IAttributeSet attrs)
        {
            if (attrs != null)
            {
                LoadAttributes(context, attrs);
            }
            else
            {
                style = new CalendarAndroidStyle();
            }

            container = new CalendarViewContainer(new CoreCompositeView(this), new CalendarPlatformConfig(this, style), style);
            // The mode is set before the container's events are subscribed, so any ModeChanged
            // from this initial assignment is not forwarded to this view's subscribers.
            container.Mode = style.DefaultMode;

            container.ModeChanged += (sender, e) => OnModeChanged();
            container.RangeChanged += (sender, e) => OnRangeChanged();
            container.SelectionChanged += (sender, e) => OnSelectionChanged();

            this.SetAutomationId(NorvoNo.Reference.AutomationIds.Calendar_CalendarView);
        }

        protected virtual void OnModeChanged()
        {
            ModeChanged?.Invoke(this, System.EventArgs.Empty);
        }

        protected virtual void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, System.EventArgs.Empty);
        }

        protected virtual void OnRangeChanged()
        {
            RangeChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// The TypedArray is recycled in finally so it is released even if reading an attribute
        /// throws.
        /// </summary>
        private void LoadAttributes(Context context, IAttributeSet attrs)
        {
            var values = context.ObtainStyledAttributes(attrs, Resource.Styleable.CalendarView, 0, 0);
            try
            {
                style = CalendarAndroidStyle.FromAttributes(values);
            }
            finally
            {
                values.Recycle();
            }
        }
    }
}
