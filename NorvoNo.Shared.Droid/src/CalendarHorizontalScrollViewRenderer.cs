/*
 * Renders a Xamarin.Forms calendar element on Android as a frame holding three list renderers for
 * the previous, selected and next day, plus a "nothing planned" text view that serves as the
 * middle list's empty view. Touches from the middle list and the empty view go to a small gesture
 * tracker that locks each drag to horizontal or vertical. Horizontal drags slide all four views
 * together, and on release a ValueAnimator either snaps them back or carries them one full width
 * to the neighbouring day. After a day change the three list view models get new dates, data is
 * reloaded off the UI thread and the views are repositioned. The side lists are first placed only
 * once a global layout gives the middle list a width.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Animation;
using Android.Content;
using Android.Views;
using Android.Widget;
using NorvoNo;
using NorvoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Views.View;
using View = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.CalendarHorizontalScrollView), typeof(NorvoNo.Shared.Droid.CalendarHorizontalScrollViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class CalendarHorizontalScrollViewRenderer : FrameLayout, IViewRenderer, IVisualElementRenderer, ViewTreeObserver.IOnGlobalLayoutListener
	{
		#region Properties

		/// <summary>
		/// LabelFor value captured on the first SetLabelFor call, so that passing a null id later
		/// restores it.
		/// </summary>
		private int? defaultLabelFor;
		/// <summary>
		/// X positions recorded just before a snap animation starts; each animation frame sets
		/// every view to its recorded start plus the animated offset.
		/// </summary>
		private float listDayBeforeStart;
		private float nothingPlannedViewDayBeforeStart;

		private float listViewStart;
		private float nothingPlannedViewStart;

		private float listDayAfterStart;
		private float nothingPlannedViewDayAfterStart;
		/// <summary>
		/// Day the swipe lands on, chosen when the finger lifts; null when the views only snap back
		/// to the current day.
		/// </summary>
		private DateTime? postAnimationDate;

		CalendarHorizontalScrollView element;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

		VisualElementTracker visualElementTracker;
		VisualElementRenderer<NorvoNo.CalendarView> visualElementRenderer;
		AlrivanListViewRenderer dayBeforeListViewRenderer;
		AlrivanListViewRenderer daySelectListViewRenderer;
		AlrivanListViewRenderer dayAfterListViewRenderer;
		TextView nothingPlannedView;

		/// <summary>
		/// Last Down event from the middle list that was not claimed as a swipe, kept so a matching
		/// Cancel can be built if the gesture later turns horizontal.
		/// </summary>
		MotionEvent downEvent;
		/// <summary>
		/// Raw screen coordinates of the previous event in the current gesture; both are null
		/// between gestures.
		/// </summary>
		float? touchLastX;
		float? touchLastY;
		/// <summary>
		/// Direction locked for the current gesture; null until the first move with a dominant
		/// axis.
		/// </summary>
		ScrollDirection? scrollDirection;

		#endregion

		#region Constructors

		public CalendarHorizontalScrollViewRenderer(Context context) : base(context)
		{
			// The three list renderers and the empty view are created once and reused; element
			// changes only rebind them.
			dayBeforeListViewRenderer = new AlrivanListViewRenderer(Context);
			daySelectListViewRenderer = new AlrivanListViewRenderer(Context);
			dayAfterListViewRenderer = new AlrivanListViewRenderer(Context);
			nothingPlannedView = new TextView(Context);

			CreateNothingPlanned(nothingPlannedView);
		}

		#endregion

		#region Methods

		private void CreateNothingPlanned(TextView textView)
		{
			textView.Text = ResourceName.NothingPlanned.ToLocalized();
			textView.Gravity = GravityFlags.Center;
			textView.Visibility = ViewStates.Gone;
			textView.SetTextColor(PresentationTheme.CustomAppTheme.TextColorPrimary.ToAndroid());
		}

		public CalendarHorizontalScrollView Element
		{
			get { return element; }
			set
			{
				var oldElement = element;
				element = value;

				// Raised on every assignment, even when the same element is set again, so the old
				// one is always torn down first.
				OnElementChanged(new ElementChangedEventArgs<CalendarHorizontalScrollView>(oldElement, value));
			}
		}

		void OnElementChanged(ElementChangedEventArgs<CalendarHorizontalScrollView> e)
		{
			// Unhooks the old element and detaches the list renderers, then removes all child
			// views so the new element can add them again without duplicates.
			if (e.OldElement != null)
			{
                e.OldElement.SetModelDatesRequested -= Element_SetModelDatesRequested;

                e.OldElement.PropertyChanged -= OnElementPropertyChanged;

				nothingPlannedView.Touch -= NothingPlannedView_Touch;

				if (daySelectListViewRenderer?.ListView != null)
				{
					daySelectListViewRenderer.ListView.Touch -= CalendarListViewRenderer_Touch;
					daySelectListViewRenderer.ListView.EmptyView = null;
				}

				dayBeforeListViewRenderer.SetElement(null);
				daySelectListViewRenderer.SetElement(null);
				dayAfterListViewRenderer.SetElement(null);

				RemoveAllViews();
			}

			if (e.NewElement != null)
			{
				this.EnsureId();

                e.NewElement.SetModelDatesRequested += Element_SetModelDatesRequested;

				e.NewElement.PropertyChanged += OnElementPropertyChanged;
				ElevationHelper.SetElevation(this, e.NewElement);

				// Each sub-list is bound to its own renderer and registered with Platform so Forms
				// resolves those lists to these renderers.
				dayBeforeListViewRenderer.SetElement(e.NewElement.ListDayBefore);
				daySelectListViewRenderer.SetElement(e.NewElement.ListView);
				dayAfterListViewRenderer.SetElement(e.NewElement.ListDayAfter);

				Platform.SetRenderer(e.NewElement.ListDayBefore, dayBeforeListViewRenderer);
				Platform.SetRenderer(e.NewElement.ListView, daySelectListViewRenderer);
				Platform.SetRenderer(e.NewElement.ListDayAfter, dayAfterListViewRenderer);

				// FrameLayout draws later children above earlier ones, so the empty view sits
				// above the middle list and the day-after list is added last.
				AddView(dayBeforeListViewRenderer, new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
				AddView(daySelectListViewRenderer, new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
				AddView(nothingPlannedView, new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
				AddView(dayAfterListViewRenderer, new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));

                if (daySelectListViewRenderer?.ListView != null)
                {
                    daySelectListViewRenderer.ListView.Touch += CalendarListViewRenderer_Touch;
                    // The middle list's empty view is shown when it has no rows, so both the list
                    // and the empty view must feed the same gesture handler.
                    daySelectListViewRenderer.ListView.EmptyView = nothingPlannedView;
                }
				nothingPlannedView.Touch += NothingPlannedView_Touch;

				// Requires the middle list's view model to be a CalendarEntryListViewModel with a
				// date; that date is spread so the neighbours hold the day before and after.
				SetModelDates(DaySelectedModelDate.Value);

                // Side lists can only be placed once the middle list has a width; OnGlobalLayout
                // removes this listener after doing so.
                daySelectListViewRenderer.ViewTreeObserver.AddOnGlobalLayoutListener(this);
            }

			ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(e.OldElement, e.NewElement));
		}
		
		/// <summary>
		/// The empty view always consumes its touches, so swipes still work on a day with nothing
		/// planned.
		/// </summary>
		private void NothingPlannedView_Touch(object sender, TouchEventArgs e)
		{
			OnCalendarListTouchEvent(e.Event);
			e.Handled = true;
		}

		/// <summary>
		/// When the gesture is claimed as horizontal, the list receives a synthetic Cancel built
		/// from the saved Down so it drops any pending press or click; unclaimed events pass
		/// through to the list.
		/// </summary>
		private void CalendarListViewRenderer_Touch(object sender, TouchEventArgs e)
		{
			if (OnCalendarListTouchEvent(e.Event))
			{
				if (downEvent != null)
				{
					// The Cancel reuses the Down's time and position, ending the list's gesture at
					// the current event time.
					var cancelEvent = MotionEvent.Obtain(downEvent.EventTime, e.Event.EventTime, MotionEventActions.Cancel, downEvent.GetX(), downEvent.GetY(), downEvent.MetaState);
                    daySelectListViewRenderer.OnTouchEvent(cancelEvent);
					downEvent = null;
				}
				e.Handled = true;
			}
			else
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					downEvent = e.Event;	
				}
				else if (downEvent != null)
				{
                    downEvent = null;
				}
				e.Handled = false;
			}
		}

        private void Element_SetModelDatesRequested(DateTime date)
        {
			SetModelDates(date);
        }

		void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ElementPropertyChanged?.Invoke(this, e);
        }

		/// <summary>
		/// Releases the tracker and sub-renderer, unhooks the middle list, and clears the Platform
		/// registration only if it still points at this renderer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (visualElementTracker != null)
				{
					visualElementTracker.Dispose();
					visualElementTracker = null;
				}

				if (visualElementRenderer != null)
				{
					visualElementRenderer.Dispose();
					visualElementRenderer = null;
				}

				if (daySelectListViewRenderer?.ListView != null)
				{
					daySelectListViewRenderer.ListView.Touch -= CalendarListViewRenderer_Touch;
					daySelectListViewRenderer.ListView.EmptyView = null;
				}

				if (Element != null)
				{
					Element.PropertyChanged -= OnElementPropertyChanged;

					if (Xamarin.Forms.Platform.Android.Platform.GetRenderer(Element) == this)
					{
						Xamarin.Forms.Platform.Android.Platform.SetRenderer(Element, null);
					}
				}
			}
			base.Dispose(disposing);
		}

		VisualElement IVisualElementRenderer.Element
		{
			get { return Element; }
		}

		VisualElementTracker IVisualElementRenderer.Tracker
		{
			get { return visualElementTracker; }
		}

		ViewGroup IVisualElementRenderer.ViewGroup
		{
			get { return this; }
		}

		Android.Views.View IVisualElementRenderer.View
		{
			get { return this; }
		}

		/// <summary>
		/// Measures with the given specs and reports the measured size as both the requested and
		/// the minimum size.
		/// </summary>
		SizeRequest IVisualElementRenderer.GetDesiredSize(int widthConstraint, int heightConstraint)
		{
			Measure(widthConstraint, heightConstraint);
			return new SizeRequest(new Xamarin.Forms.Size(MeasuredWidth, MeasuredHeight), new Xamarin.Forms.Size(MeasuredWidth, MeasuredHeight));
		}

		void IViewRenderer.MeasureExactly()
		{
			// Converts the element's Forms size to pixels and measures exactly that; an element
			// not yet laid out has zero size and is skipped.
			var width = element.Width;
			var height = element.Height;

			if (width <= 0 || height <= 0)
			{
				// nothing to measure so don't
				return;
			}

			var realWidth = (int)Context.ToPixels(width);
			var realHeight = (int)Context.ToPixels(height);

			var widthSpec = MeasureSpecFactory.MakeMeasureSpec(realWidth, MeasureSpecMode.Exactly);
			var heightSpec = MeasureSpecFactory.MakeMeasureSpec(realHeight, MeasureSpecMode.Exactly);

			Measure(widthSpec, heightSpec);
		}

		void IVisualElementRenderer.SetElement(VisualElement element)
		{
			// Elements of any other type are ignored; the tracker is created on the first accepted
			// element and kept afterwards.
			if (element is CalendarHorizontalScrollView calendar)
			{
				if (visualElementTracker == null)
                {
					visualElementTracker = new VisualElementTracker(this);
                }
				Element = calendar;
			}
		}

		void IVisualElementRenderer.SetLabelFor(int? id)
		{
			if(defaultLabelFor == null)
			{
				defaultLabelFor = LabelFor;
			}

			LabelFor = (int)(id ?? defaultLabelFor);
		}

		void IVisualElementRenderer.UpdateLayout() => visualElementTracker?.UpdateLayout();

		/// <summary>
		/// Returns true while the gesture is horizontal, telling callers to consume the event.
		/// Example: Down at (100,200), Move to (90,203) gives distanceX 10 and distanceY -3; |10|
		/// &gt; |3| locks Horizontal and the views shift by -10. Once locked, a direction never
		/// switches within the gesture, and equal movement on both axes leaves it unset.
		/// </summary>
		private bool OnCalendarListTouchEvent(MotionEvent e)
		{
			switch (e.Action)
			{
				case MotionEventActions.Down:

					touchLastX = e.RawX;
					touchLastY = e.RawY;
					scrollDirection = null;
					break;

                case MotionEventActions.Move:

                    if (touchLastX != null &&
					    touchLastY != null)
                    {
                        var distanceX = touchLastX.Value - e.RawX;
                        var distanceY = touchLastY.Value - e.RawY;

                        if (Math.Abs(distanceX) > 0.0f &&
                            (scrollDirection == ScrollDirection.Horizontal ||
                            (scrollDirection == null && Math.Abs(distanceX) > Math.Abs(distanceY))))
                        {
                            scrollDirection = ScrollDirection.Horizontal;
                            OnCalendarScroll(distanceX);
                        }

                        if (Math.Abs(distanceY) > 0.0f &&
                            (scrollDirection == ScrollDirection.Vertical ||
                            (scrollDirection == null && Math.Abs(distanceY) > Math.Abs(distanceX))))
                        {
                            scrollDirection = ScrollDirection.Vertical;
                        }

                        touchLastX = e.RawX;
                        touchLastY = e.RawY;

                        // Only Move events that carry a previous position can claim the gesture; a
                        // Move without a preceding Down falls through and returns false.
                        return scrollDirection == ScrollDirection.Horizontal;
                    }
                    break;

				case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    {
                        touchLastX = null;
                        touchLastY = null;

                        // A horizontal gesture ends in a snap and stays claimed; its direction is
                        // cleared by the next Down rather than here.
                        if (scrollDirection == ScrollDirection.Horizontal)
                        {
							OnCalendarListScrollCompleted();
							return true;
                        }
                        else
                        {
							scrollDirection = null;
                        }
                    }
					break;
			}

			return false;
		}

		/// <summary>
		/// distanceX is previous minus current position, so it is negated to follow the finger;
		/// moves under 0.001 pixels are ignored.
		/// </summary>
		private void OnCalendarScroll(float distanceX)
		{
			if (Math.Abs(distanceX) < 0.001f)
			{
				return;
			}

			float scrollX = (distanceX * -1.0f);

			MoveListViewsHorizontally(scrollX);
		}

		/// <summary>
		/// All four views shift by the same amount so they stay exactly one width apart while
		/// dragging.
		/// </summary>
		private void MoveListViewsHorizontally(float x)
		{
			// Move list views horizontally
			dayBeforeListViewRenderer.MoveHorizontally(x);
			daySelectListViewRenderer.MoveHorizontally(x);
			nothingPlannedView.MoveHorizontally(x);
            dayAfterListViewRenderer.MoveHorizontally(x);
        }

		/// <summary>
		/// Decides the swipe outcome from the middle list's X, with a threshold of 3.5% of its
		/// width. Example: width 1000 gives a margin of 35; X -50 moves by -950 toward the day
		/// after, X 60 moves by 940 toward the day before, X 20 moves by -20 back to place. X
		/// exactly 0 returns at once with no animation or date change.
		/// </summary>
		private void OnCalendarListScrollCompleted()
        {
            float selectedListViewStart = daySelectListViewRenderer.GetX();
            if (selectedListViewStart == 0.0f)
            {
                return;
            }

			float startValue = 0.0f;
			float moveDistance;

			float widthMargin = daySelectListViewRenderer.Width * 0.035f;
			var swipedRightEnough = selectedListViewStart > 0.0f && selectedListViewStart > widthMargin;
			var swipedLeftEnough = selectedListViewStart < 0.0f && selectedListViewStart < (widthMargin * -1.0f);
			if (swipedLeftEnough) 
			{
				moveDistance = ((daySelectListViewRenderer.Width * -1) - selectedListViewStart);
				postAnimationDate = DayAfterModelDate;
			}
			else if (swipedRightEnough)
			{
				moveDistance = (daySelectListViewRenderer.Width - selectedListViewStart);
				postAnimationDate = DayBeforeModelDate;
			}
			else
			{
				moveDistance = (selectedListViewStart * -1);
                postAnimationDate = null;
            }

            listDayBeforeStart = dayBeforeListViewRenderer.GetX();
            listViewStart = daySelectListViewRenderer.GetX();
            nothingPlannedViewStart = nothingPlannedView.GetX();
            listDayAfterStart = dayAfterListViewRenderer.GetX();

            // Animates an offset from 0 to moveDistance over 500 ms, added to the start positions
            // captured above.
            ValueAnimator animation = ValueAnimator.OfFloat(startValue, moveDistance);
            animation.SetDuration(500);
			animation.Update += OnCalendarListScrollAnimationUpdate;
            animation.AnimationEnd += OnCalendarListScrollAnimationEnd;
            animation.Start();

            // Invoke date changed if there is a post animation date that is set
            if (postAnimationDate.HasValue)
            {
                Element?.InvokeDateChanged(postAnimationDate.Value);
            }
        }

        /// <summary>
        /// Each frame places every view at its captured start plus the current offset, keeping
        /// their spacing fixed.
        /// </summary>
        private void OnCalendarListScrollAnimationUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
        {
            float x = (float)e.Animation.AnimatedValue;

			dayBeforeListViewRenderer.SetX(listDayBeforeStart + x);
			daySelectListViewRenderer.SetX(listViewStart + x);
			nothingPlannedView.SetX(nothingPlannedViewStart + x);
			dayAfterListViewRenderer.SetX (listDayAfterStart + x);
        }

		/// <summary>
		/// Handlers are removed first so the reused update and end methods are not stacked on the
		/// next animation.
		/// </summary>
		private async void OnCalendarListScrollAnimationEnd(object sender, EventArgs e)
        {
            ValueAnimator animation = (ValueAnimator)sender;
            animation.Update -= OnCalendarListScrollAnimationUpdate;
            animation.AnimationEnd -= OnCalendarListScrollAnimationEnd;
            // The local keeps the target stable across the awaits, since a later swipe may
            // reassign the field.
            DateTime? targetDate = postAnimationDate;

            if (targetDate.HasValue)
            {
                // All three lists are briefly set to the target day and reloaded, so when the
                // middle list is moved back to 0 it already shows the day swiped into view; only
                // then do the neighbours get their own dates and a second reload.
                DayBeforeModelDate = postAnimationDate;
                DaySelectedModelDate = postAnimationDate;
                DayAfterModelDate = postAnimationDate;

				await Task.Run(() => Element?.InvokeReloadData());
				Element?.InvokeReloadUI();
                SetInitialListViewLocations(true);
				SetModelDates(targetDate.Value);

				await Task.Run(() => Element?.InvokeReloadData());
                Element?.InvokeReloadUI();
            }
        }

        /// <summary>
        /// These read and write the date of each list's view model; reading gives null for any
        /// other model type, and writing null or to another type does nothing.
        /// </summary>
        private DateTime? DayBeforeModelDate
		{
			get { return GetModelDate(dayBeforeListViewRenderer?.Element?.ListViewModel); }
            set { SetModelDate(dayBeforeListViewRenderer?.Element?.ListViewModel, value); }
        }

		private DateTime? DaySelectedModelDate
        {
            get { return GetModelDate(daySelectListViewRenderer?.Element?.ListViewModel); }
            set { SetModelDate(daySelectListViewRenderer?.Element?.ListViewModel, value); }
        }

		private DateTime? DayAfterModelDate
        {
            get { return GetModelDate(dayAfterListViewRenderer?.Element?.ListViewModel); }
            set { SetModelDate(dayAfterListViewRenderer?.Element?.ListViewModel, value); }
        }

		private DateTime? GetModelDate(NorvoNo.Glider.IListViewModel listViewModel)
		{
			if(listViewModel is CalendarEntryListViewModel listView)
			{
				return listView.Date;
            }

			return null;
        }

        private void SetModelDate(NorvoNo.Glider.IListViewModel listViewModel, DateTime? value)
        {
			if(listViewModel is CalendarEntryListViewModel listView && value.HasValue)
			{
				listView.Date = value.Value;
            }
        }

        /// <summary>
        /// Places the neighbours one width to each side of the middle list. Example: width 1000
        /// with the middle at 0 puts the day before at -1000 and the day after at 1000.
        /// </summary>
        private void SetInitialListViewLocations(bool resetMainListView)
        {
            if (resetMainListView)
			{
				daySelectListViewRenderer.SetX(0.0f);
				nothingPlannedView.SetX(0.0f);
			}

			dayBeforeListViewRenderer.SetX(daySelectListViewRenderer.GetX() - daySelectListViewRenderer.Width);
			dayAfterListViewRenderer.SetX(daySelectListViewRenderer.GetX() + daySelectListViewRenderer.Width);
        }

		/// <summary>
		/// For a selected day D the lists get D-1, D and D+1.
		/// </summary>
		private void SetModelDates(DateTime selectedDate)
        {
            DayBeforeModelDate = selectedDate.AddDays(-1);
            DaySelectedModelDate = selectedDate;
            DayAfterModelDate = selectedDate.AddDays(1);
        }

		/// <summary>
		/// Waits until the middle list has a width and the day-before list is still at 0, meaning
		/// it was never placed, then unregisters and places the side lists without moving the
		/// middle one.
		/// </summary>
		public void OnGlobalLayout()
		{
			if (daySelectListViewRenderer != null &&
				dayBeforeListViewRenderer != null &&
                Math.Abs(dayBeforeListViewRenderer.GetX()) < 0.001f &&
                daySelectListViewRenderer.Width > 0f)
			{
                daySelectListViewRenderer.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
                SetInitialListViewLocations(false);
            }
        }

		private static class MeasureSpecFactory
		{
			public static int GetSize(int measureSpec)
			{
				// The top two bits of a measure spec hold the mode, so masking them off leaves the
				// size; Exactly plus 500 yields 500.
				return measureSpec & ~(3 << 30);
			}

			public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
			{
				// The mode value already holds its bits in the top two positions, so adding it to
				// a size below 2^30 packs both into one spec.
				return size + (int)mode;
			}
		}

		/// <summary>
		/// Axis that a gesture is locked to after its first decisive move.
		/// </summary>
		private enum ScrollDirection
		{
			Horizontal,
			Vertical,
		}

		#endregion
	}
}
