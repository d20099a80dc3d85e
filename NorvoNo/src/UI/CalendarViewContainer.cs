/*
 * Serves as the calendar's public entry point. It owns the visible CalendarViewContent, a
 * CalendarScroller for horizontal paging and, during a vertical drag, a
 * ChangeCalendarModeAnimation that switches between week and month mode. Host gestures arrive
 * through Pan, Swipe, Tap and CompleteGesture and are routed to one of these; while
 * AnimationsEnabled is false a transition is running, and pan and swipe input is ignored. Changing
 * dates or mode updates the content, rebuilds its labels and requests a host layout. It raises
 * RangeChanged, SelectionChanged, ModeChanged and TransitionComplete, and Layout and Measure add
 * the style's padding.
 */
using System;
using NorvoNo.Glider;

namespace NorvoNo.UI
{
	public class CalendarViewContainer : ICleanable
	{
		public CalendarViewContainer(ICompositeView hostView, ICalendarPlatformConfig config, CalendarStyle style)
		{
			this.style = style;
			this.config = config;
			this.hostView = hostView;
			// Initialize builds content through CreateContent, which reads hostView, config and
			// style, so those three must be assigned first.
			Initialize();
		}

		public DateTime SelectedDate
		{
			get
			{
				return selectedDate;
			}
			set
			{
				// Non-animated, and it raises no SelectionChanged; only a tap raises that event.
				SetSelectedDate(value, animated: false);
			}
		}

		public void RequestLayout()
		{
			hostView.RequestLayout();
		}

		internal ICompositeView HostView
		{
			get
			{
				return hostView;
			}
		}

		internal ICalendarPlatformConfig Config
		{
			get
			{
				return config;
			}
		}

		public void SetSelectedDate(DateTime date, bool animated)
		{
			selectedDate = date;

			// During Initialize the SelectedDate setter runs before content exists, so only the
			// field is stored.
			if (content == null)
			{
				return;
			}

			content.SelectedDate = date;
			content.SetLabels();

			var newStart = content.GetStartDateForRange(date);
			// Compared by day. When the date falls outside the current range and the change is
			// animated, the calendar pages toward it: forward (+1) when the new start is later,
			// otherwise backward.
			var scrollToStart = !DateTools.IsSameDay(content.StartDate, newStart);

			if (animated)
			{
				if (scrollToStart)
				{
					scroller.ScrollToDateRange(date, (newStart > content.StartDate) ? 1 : -1);
				}
				else
				{
					VisibleRangeDate = date;
				}
			}
			else
			{
				VisibleRangeDate = date;
			}

			if (animated)
			{
				content.AnimateSelection();
			}
		}
			
		public DateTime VisibleRangeDate
		{
			get
			{
				return visibleRangeDate;
			}
			set
			{
				// The new start is computed before the content changes and compared with its
				// current start, so RangeChanged fires only when the range begins on a different
				// day. content must already exist.
				var rangeStart = content.GetStartDateForRange(value);
				bool startsAtOtherDate = (rangeStart.Date != content.StartDate.Date);

				visibleRangeDate = value;
				content.VisibleRangeDate = VisibleRangeDate;
				RebuildLabels();
				RequestLayout();
				if (startsAtOtherDate)
				{
					OnRangeChanged();
				}
			}
		}

		public CalendarMode Mode
		{
			get
			{
				return mode;
			}
			set
			{
				// Setting the same mode does nothing and raises no ModeChanged.
				if (mode != value)
				{
					mode = value;
					content.Mode = mode;
					RebuildLabels();
					RequestLayout();
					var handler = ModeChanged;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
			}
		}

		public void SetMode(CalendarMode mode, bool animated)
		{
			// An animated change requested while a transition runs is dropped, and the mode stays
			// as it was.
			if (animated && Mode != mode)
			{
				if (AnimationsEnabled)
				{
					var animator = new ChangeCalendarModeAnimation(this, mode);
					animator.Play();
				}
			}
			else
			{
				Mode = mode;
			}
		}

		internal CalendarViewContent Content
		{
			get
			{
				return content;
			}
		}

		internal CalendarStyle Style
		{
			get
			{
				return style;
			}
		}

		internal float EstimateHeightRequired(CalendarMode mode)
		{
			return content.EstimateHeightRequired(mode) + style.ContentPaddingTop + style.ContentPaddingBottom;
		}

		internal bool AnimationsEnabled
		{
			get
			{
				return animationsEnabled;
			}
			set
			{
				// Going from false to true raises TransitionComplete. Going from true to false
				// makes IsInTransition true, so no event is raised.
				if (animationsEnabled != value)
				{
					animationsEnabled = value;
					if (!IsInTransition)
					{
						var handler = TransitionComplete;
						if (handler != null)
						{
							handler(this, EventArgs.Empty);
						}
					}
				}
			}
		}

		public bool IsInTransition
		{
			get
			{
				return !AnimationsEnabled;
			}
		}

		public DateTime VisibleRangeStartDate { get; private set; }

		public int VisibleRangeLength
		{
			get
			{
				// Example: six month rows give 42 days, and week mode gives 7.
				return content.WeekCount * 7;
			}
		}


		public event EventHandler RangeChanged;

		public event EventHandler SelectionChanged;

		public event EventHandler ModeChanged;

		public event EventHandler TransitionComplete;

		/// <summary>
		/// Copied into new contents by CreateContent and into the main content by RebuildLabels, so
		/// a change shows on the next label rebuild.
		/// </summary>
		public int FirstDayOfWeek { get; set; }


		public ICalendarEventsDataSource EventsDataSource
		{
			get
			{
				return eventsDataSource;
			}
			set
			{
				eventsDataSource = value;
				if (content != null)
				{
					content.EventsDataSource = value;
				}
				// Events are reloaded on every assignment, even when the same source is set again.
				ReloadEvents();
			}
		}

		public void ReloadEvents()
		{
			content.ReloadEvents();
			RequestLayout();
		}


		public bool Swipe(float velocityX, float velocityY)
		{
			if (AnimationsEnabled)
			{
				// A horizontal swipe pages only when no vertical drag is active and horizontal
				// speed dominates. During a vertical drag, the vertical velocity picks the final
				// mode, and any other swipe does nothing. The gesture is reported as handled in
				// every case.
				if (verticalScroller == null && Math.Abs(velocityX) > Math.Abs(velocityY))
				{
					scroller.OnHorizontalSwipe(velocityX);
				}
				else if (verticalScroller != null)
				{
					var mode = GetModeForVelocity(velocityY);
					verticalScroller.CompleteScrollToMode(mode);
				}
			}

			return true;
		}

		CalendarMode GetModeForVelocity(float velocity)
		{
			// An upward (negative) velocity collapses to Week; zero or downward velocity expands
			// to Month.
			return (velocity < 0) ? CalendarMode.Week : CalendarMode.Month;
		}

		public bool Pan(float startX, float startY, float endX, float endY)
		{
			if (!AnimationsEnabled)
			{
				return true;
			}

			// Both deltas are measured from the gesture's start point, so they are cumulative, and
			// they are truncated to whole pixels.
			var deltaY = (int)(endY - startY);
			var deltaX = (int)(endX - startX);

			// A vertical drag starts only when no horizontal page is in progress, vertical
			// movement dominates and no vertical drag exists yet. If the target mode is already
			// current, no animation is created and the horizontal branch receives deltaX.
			if (!scroller.IsScrolling && Math.Abs(deltaY) > Math.Abs(deltaX) && verticalScroller == null)
			{
				// Calendar mode sorted based on vertical pixel position:
				// 1: month at top
				// 0: week at top
				// idx: 0    1
				//
				CalendarMode newMode = (deltaY > 0) ? CalendarMode.Month : CalendarMode.Week;
				if (newMode != Mode)
				{
					verticalScroller = new ChangeCalendarModeAnimation(this, newMode);
					verticalScroller.StartScrolling();
				}
			}

			if (verticalScroller != null)
			{
				verticalScroller.OnVerticalScroll(deltaY);
			}
			else
			{
				scroller.OnHorizontalScroll(deltaX);
			}

			return true;
		}

		public bool Tap(float x, float y)
		{
			TryMoveSelectionTo(x, y);
			return true;
		}

		public void CompleteGesture()
		{
			// Finishes a vertical drag, or lets the horizontal scroller complete or cancel its
			// page.
			if (verticalScroller != null)
			{
				verticalScroller.StopScrolling();
				verticalScroller = null;
			}
			else
			{
				scroller.OnStop();
			}
		}

		public void Layout(float left, float top, float right, float bottom)
		{
			// Keeps the unpadded bottom for the contents, while the other edges are moved inward
			// by the padding.
			var viewBottom = bottom;
			left += style.ContentPaddingLeft;
			top += style.ContentPaddingTop;
			right -= style.ContentPaddingRight;
			bottom -= style.ContentPaddingBottom;
			content.Layout(left, top, right, bottom, viewBottom);

			// The offscreen content gets the same rectangle so it can slide into place.
			scroller.LayoutOffscreenContent(left, top, right, bottom, viewBottom);
		}

		public float MeasuredWidth { get; private set; }

		public float MeasuredHeight { get; private set; }
		
		public void Measure(float width, float height, Action<IGenericView> measureAction)
		{
			content.Measure(measureAction);
			if (scroller.OffscreenContent != null)
			{
				scroller.OffscreenContent.Measure(measureAction);
			}

			// Measured size comes from the main content alone, plus padding.
			MeasuredWidth = content.MeasuredWidth + style.ContentPaddingLeft + style.ContentPaddingRight;
			MeasuredHeight = content.MeasuredHeight + style.ContentPaddingTop + style.ContentPaddingBottom;
		}

		void Initialize()
		{
			scroller = new CalendarScroller(this);

			mode = CalendarMode.Week;
			FirstDayOfWeek = 0;
			// content is still null here, so the setter only stores the date.
			SelectedDate = DateTime.Now;
			// Assigned to the field directly because the VisibleRangeDate setter dereferences
			// content.
			visibleRangeDate = DateTime.Now;

			content = BuildMainContent();
			// Build creates the rows before the range date and labels are assigned to them.
			content.Build();
			content.VisibleRangeDate = VisibleRangeDate;
			RebuildLabels();

			// The field already starts as true, so this changes nothing and raises no
			// TransitionComplete.
			AnimationsEnabled = true;
		}

		internal CalendarViewContent CreateContent()
		{
			// Shared factory, so the scroller's offscreen content gets the same style and
			// FirstDayOfWeek as the main content.
			return new CalendarViewContent(hostView, config)
			{
				Style = style,
				FirstDayOfWeek = FirstDayOfWeek
			};
		}

		CalendarViewContent BuildMainContent()
		{
			var content = CreateContent();

			content.Mode = mode;
			content.EventsDataSource = EventsDataSource;
			content.VisibleRangeDate = DateTime.Now;
			content.SelectedDate = SelectedDate;

			return content;
		}

		void OnRangeChanged()
		{
			var handler = RangeChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		bool TryMoveSelectionTo(float x, float y)
		{
			// Null when the point lies outside the date grid; the selection then stays unchanged.
			var date = content.HitTestDate(x, y);
			if (date != null)
			{
				// Animated, so a date outside the current range pages there before
				// SelectionChanged is raised.
				SetSelectedDate((DateTime)date, animated: true);

				var handler = SelectionChanged;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}

				return true;
			}
			return false;
		}

		void RebuildLabels()
		{
			// The container's FirstDayOfWeek is pushed into the main content at this point.
			content.FirstDayOfWeek = FirstDayOfWeek;
			content.SetLabels();
			VisibleRangeStartDate = content.StartDate;
		}


		#region ICleanable implementation

		public void Cleanup()
		{
			// Releases references, then cleans up the main content, the scroller and any running
			// vertical animation.
			hostView = null;
			eventsDataSource = null;

			if (content != null)
			{
				content.Cleanup();
				content = null;
			}

			if (scroller != null)
			{
				scroller.Cleanup();
				scroller = null;
			}

			if (verticalScroller != null)
			{
				verticalScroller.Cleanup();
				verticalScroller = null;
			}
		}

        #endregion

        #region Fields

        ICompositeView hostView;
		ICalendarPlatformConfig config;
		CalendarStyle style;
		CalendarMode mode;
		CalendarViewContent content;

		CalendarScroller scroller;
		/// <summary>
		/// Non-null only between the start of a vertical pan and CompleteGesture; its presence
		/// decides how Pan and Swipe are routed.
		/// </summary>
		ChangeCalendarModeAnimation verticalScroller;


		DateTime selectedDate = DateTime.Now;
		DateTime visibleRangeDate = DateTime.Now;
		bool animationsEnabled = true;
		ICalendarEventsDataSource eventsDataSource;
        #endregion
	}
}
