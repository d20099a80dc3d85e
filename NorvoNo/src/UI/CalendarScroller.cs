/*
 * Pages the calendar sideways between neighbouring week or month ranges. It slides the container's
 * main content and a second, lazily created offscreen content side by side. During a pan,
 * OnHorizontalScroll moves the main content with the finger and parks the offscreen content next
 * to it, on the side being revealed. OnStop then completes or cancels with an animation, and a
 * swipe pages a full range. scrollDatesOffset carries the direction across these calls (+1
 * forward, -1 backward, 0 idle). While an animation runs, the container's AnimationsEnabled is
 * false; when a scroll completes, the offscreen range is handed to the container and both
 * translations are reset.
 */
using System;
using NorvoNo.Glider;

namespace NorvoNo.UI
{
    class CalendarScroller : ICleanable
    {
        /// <summary>
        /// Null until the first PrepareOffscreen. After a completed scroll it stays parked at
        /// +Width, still holding the range the main content now shows.
        /// </summary>
        CalendarViewContent offscreenContent;
        CalendarViewContainer calendar;
        /// <summary>
        /// +1 means the next range comes in from the right, -1 means the previous range comes in
        /// from the left, and 0 means idle. IsScrolling and GetMainContentTranslationX both depend
        /// on it.
        /// </summary>
        int scrollDatesOffset;
        /// <summary>
        /// Last cumulative pan distance; OnStop reads it to decide between completing and
        /// cancelling.
        /// </summary>
        int scrollDistance;

        public CalendarScroller(CalendarViewContainer calendar)
        {
            this.calendar = calendar;
        }

        public CalendarViewContent OffscreenContent
        {
            get
            {
                return offscreenContent;
            }
        }

        public void ScrollDatesBy(int offset, bool animate = true)
        {
            var nextDate = OffsetVisibleDatesBy(offset);

            // The non-animated path sets the container's range directly and never touches the
            // offscreen content or the animation lock.
            if (animate)
            {
                scrollDatesOffset = offset;
                ScrollToDateRange(nextDate, offset);
            }
            else
            {
                calendar.VisibleRangeDate = nextDate;
            }
        }

        public void ScrollToDateRange(DateTime date, int offset)
        {
            PrepareOffscreen();

            offscreenContent.VisibleRangeDate = date;
            offscreenContent.SetLabels();
            
            // The offscreen content starts one full width away on the side the new range comes
            // from: +Width for forward, -Width for backward. AnimateCompleteScroll then brings it
            // to 0.
            offscreenContent.TranslationX = (offset > 0) ? Width : -Width;
            calendar.RequestLayout();

            scrollDatesOffset = offset;

            AnimateCompleteScroll();
        }

        public void OnHorizontalSwipe(float velocity)
        {
            // Use scrollDatesOffset to ignore swipes during a pan gesture.
            // This can happen when the user does a fast swipe, but lifts the finger
            // to early, causing the scroller to not register the swipe correctly.
            if (scrollDatesOffset != 0)
            {
                // A pan already prepared and positioned the offscreen content, so the swipe just
                // finishes that scroll in the pan's direction.
                AnimateCompleteScroll();
            }
            else
            {
                // A negative (leftward) velocity advances one range; any other velocity goes back
                // one.
                ScrollDatesBy((velocity < 0) ? 1 : -1);
            }
        }

        public void OnHorizontalScroll(int distance)
        {
            scrollDistance = distance;
            calendar.Content.TranslationX = distance;
            
            PrepareOffscreen();

            // A rightward drag (positive distance) reveals the previous range, so the offset is
            // -1. A distance of zero counts as forward.
            var offset = (distance > 0) ? -1 : 1;
            // The offscreen labels are rebuilt only when the drag changes direction, not on every
            // pan update.
            if (scrollDatesOffset != offset)
            {
                // Switch to scrolling to the other side
                scrollDatesOffset = offset;
                offscreenContent.VisibleRangeDate = OffsetVisibleDatesBy(offset);
                offscreenContent.SetLabels();
            }

            // Example with Width 320: a drag right by 100 gives main 100 and offscreen -220; a
            // drag left by 100 gives main -100 and offscreen 220.
            offscreenContent.TranslationX = GetSecondaryContentTranslationX(calendar.Content.TranslationX);
        }

        public bool IsScrolling
        {
            get
            {
                return (scrollDatesOffset != 0);
            }
        }

        public void OnStop()
        {
            // Use IsScrolling to ignore cases where we're dealing with swipes
            // (which we check against the existing pan offset to avoid issues where
            // the gesture is not recognized correctly)
            if (IsScrolling && calendar.AnimationsEnabled)
            {
                // Half-width threshold: with Width 320, a release at 160 or more completes the
                // page, while anything shorter snaps back.
                if (Math.Abs(scrollDistance) >= Width / 2.0f)
                {
                    AnimateCompleteScroll();
                }
                else
                {
                    AnimateCancelScroll();
                }
            }
        }

        /// <summary>
        /// Returns a date inside the range that lies offset ranges away from the container's
        /// visible range, in the current mode.
        /// </summary>
        DateTime OffsetVisibleDatesBy(int offset)
        {
            DateTime nextDate;
            if (calendar.Mode == CalendarMode.Week)
            {
                // Each offset step is exactly seven days, so an offset of -2 moves 14 days back.
                nextDate = calendar.VisibleRangeDate.AddDays(offset * 7);
            }
            else if (calendar.Mode == CalendarMode.Month)
            {
                // Use an arbitrary number of days to jump into the next month.
                // The day in the month isn't important because we also know the
                // how many months we need to jump.
                var step = 28 * ((offset < 0) ? -1 : 1);
                // Move until the end of the visible month
                var date = calendar.VisibleRangeDate;
                int index = 0;
                var monthsToJump = Math.Abs(offset);
                var month = date.Month;
                // Every month has at least 28 days, so one step crosses at most one month boundary
                // and each change counts one month. Example: from Jan 1 with offset 1, the first
                // step lands on Jan 29 (same month) and the second on Feb 26 (new month), giving
                // Feb 26.
                while (index < monthsToJump)
                {
                    date = date.AddDays(step);
                    if (date.Month != month)
                    {
                        month = date.Month;
                        index++;
                    }
                }
                nextDate = date;

                // If the new visible range's end includes the currently selected
                // date, show it there instead, because it's more likely that
                // it was visible before.
                if (DateTools.IsSameMonth(calendar.SelectedDate, nextDate))
                {
                    nextDate = calendar.SelectedDate;
                }
            }
            else
            {
                // In any other mode the visible date is kept unchanged.
                nextDate = calendar.VisibleRangeDate;
            }

            return nextDate;
        }

        void PrepareOffscreen()
        {
            // The offscreen content is created only once. Its mode and selected date are resynced
            // on every call, and Build adjusts its row count to that mode.
            if (offscreenContent == null)
            {
                // Use today as a starting point
                var content = calendar.CreateContent();
                content.VisibleRangeDate = DateTime.Now;
                offscreenContent = content;
            }
                
            offscreenContent.Mode = calendar.Mode;
            offscreenContent.SelectedDate = calendar.SelectedDate;
            offscreenContent.Build();
            calendar.RequestLayout();
        }

        void AnimateCompleteScroll()
        {
            // Pan and Swipe in the container do nothing while this is false. OnScrollAnimationEnd
            // or OnCancelledScrollAnimationEnd sets it back to true.
            calendar.AnimationsEnabled = false;

            var animator = calendar.Config.CreateAnimator<float>();
            animator.Animate(
                OnScrollAnimationUpdate,
                OnScrollAnimationEnd,
                offscreenContent.TranslationX,
                0.0f // target
            );
        }

        void AnimateCancelScroll()
        {
            calendar.AnimationsEnabled = false;

            var animator = calendar.Config.CreateAnimator<float>();
            var currentOffset = offscreenContent.TranslationX;
            // Cancelling sends the offscreen content back to its waiting side, +Width for a
            // forward scroll and -Width for a backward one.
            var nextOffset = (scrollDatesOffset > 0) ? Width : -Width;
            animator.Animate(
                OnScrollAnimationUpdate,
                OnCancelledScrollAnimationEnd,
                currentOffset,
                nextOffset
            );
        }

        void OnScrollAnimationUpdate(float value)
        {
            offscreenContent.TranslationX = value;
            // The main content follows the offscreen content exactly one Width apart, on the
            // opposite side.
            calendar.Content.TranslationX = GetMainContentTranslationX(offscreenContent.TranslationX);
        }

        float GetSecondaryContentTranslationX(float mainTranslationX)
        {
            // Puts the offscreen content on the side opposite the main content's shift: to the
            // left when the main content moved right, otherwise to the right.
            return (mainTranslationX > 0.0f)
                ? mainTranslationX - Width
                : Width + mainTranslationX;
        }

        float GetMainContentTranslationX(float offscreenTranslationX)
        {
            // Example, forward scroll with Width 320: offscreen 320 gives main 0, and offscreen 0
            // gives main -320, so the main content leaves to the left.
            return (scrollDatesOffset > 0.0f)
                ? offscreenTranslationX - Width
                : Width + offscreenTranslationX;
        }

        void OnScrollAnimationEnd()
        {
            calendar.AnimationsEnabled = true;

            // The main content takes over the new range at rest and the offscreen content is
            // parked at +Width. Setting VisibleRangeDate rebuilds the labels and can raise
            // RangeChanged.
            calendar.Content.TranslationX = 0;
            offscreenContent.TranslationX = Width;
            calendar.VisibleRangeDate = offscreenContent.VisibleRangeDate;
            calendar.RequestLayout();

            // Clearing the direction makes the next pan relabel the offscreen content.
            scrollDatesOffset = 0;
        }

        void OnCancelledScrollAnimationEnd()
        {
            calendar.AnimationsEnabled = true;
            // The last animation update already left the offscreen content at ±Width and the main
            // content at 0, so only the flags are reset.
            scrollDatesOffset = 0;
        }

        float Width
        {
            get
            {
                // Uses the host view's full width, not the padded content width.
                return calendar.HostView.Width;
            }
        }

        #region ICleanable implementation

        /// <summary>
        /// Drops the container reference and cleans up and releases the offscreen content, which
        /// this scroller created through the container.
        /// </summary>
        public void Cleanup()
        {
            if (calendar != null)
            {
                calendar = null;
            }

            if (offscreenContent != null)
            {
                offscreenContent.Cleanup();
                offscreenContent = null;
            }
        }

        #endregion

        #region Layout

        public void LayoutOffscreenContent(float left, float top, float right, float bottom, float viewBottom)
        {
            if (offscreenContent != null)
            {
                offscreenContent.Layout(left, top, right, bottom, viewBottom);
                // After layout, the offscreen position is derived again from the main content's
                // translation so the two stay adjacent.
                offscreenContent.TranslationX = GetSecondaryContentTranslationX(calendar.Content.TranslationX);
            }
        }

        #endregion
    }
}
