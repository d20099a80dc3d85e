/*
 * Animates a calendar between week and month modes through one progress value from 0 to 1, which
 * sets both the content's HeightProgress and the host view's height. Prepare records the current
 * height as the start and the estimated height for the target mode as the end. Drag gestures then
 * feed OnVerticalScroll, and StopScrolling or CompleteScrollToMode finish with a 200 ms animation
 * that either keeps or cancels the change. Play runs the whole transition without a gesture.
 * Complete commits the new mode and end height, or restores the original mode and start height.
 */
using System;

namespace NorvoNo.UI
{
	public class ChangeCalendarModeAnimation : ICleanable
	{
		CalendarViewContainer calendar;
		CalendarMode mode;
		CalendarMode originalMode;
		float startHeight;
		float endHeight;
		bool isAnimating;

		public ChangeCalendarModeAnimation(CalendarViewContainer calendar, CalendarMode mode)
		{
			this.calendar = calendar;
			this.mode = mode;
			originalMode = calendar.Mode;
		}

		public void StartScrolling()
		{
			Prepare();
		}

		public void OnVerticalScroll(int distance)
		{
			if (((distance > 0) && (mode == CalendarMode.Month)) ||
				((distance < 0) && (mode == CalendarMode.Week))) {
				// Progress is the drag distance over the height span, clamped to 1 and inverted
				// for Week. For example, with start 600 and end 300 toward Week, a -150 drag gives
				// 0.5, which becomes 0.5; a -300 drag gives 1, which becomes 0. Dragging the wrong
				// way pins progress at the unchanged size.
				float progress = Math.Abs(distance / (endHeight - startHeight));
				if (progress > 1)
					progress = 1;
				if (mode == CalendarMode.Week)
					progress = 1 - progress;

				Update(progress);
			} else if ((distance < 0) && (mode == CalendarMode.Month)) {
				Update(0);
			} else if ((distance > 0) && (mode == CalendarMode.Week)) {
				Update(1);
			}
		}

		public void CompleteScrollToMode(CalendarMode mode)
		{
			CompleteWithAnimation(mode != this.mode, useCurrentProgress: true);
		}

		public void StopScrolling()
		{
			// Only acts while animations are enabled, since CompleteWithAnimation turns them off
			// until Complete runs. The change is cancelled when the calendar is less than halfway
			// to the target size.
			if (calendar.AnimationsEnabled) {
				bool cancelChanges =
					(((mode == CalendarMode.Month) && (CurrentProgress < 0.5f)) ||
					((mode == CalendarMode.Week) && (CurrentProgress > 0.5f)));
				CompleteWithAnimation(cancelChanges, true);
			}
		}

		public void Play()
		{
			Prepare();
			CompleteWithAnimation(false, false);
		}

		void CompleteWithAnimation(bool cancelChanges, bool useCurrentProgress = false)
		{
			isAnimating = true;
			calendar.AnimationsEnabled = false;
			var animator = calendar.Config.CreateAnimator<float>();
			animator.Duration = 200;
			float startValue;
			float endValue;
			if (cancelChanges) {
				startValue = CurrentProgress;
				endValue = mode == CalendarMode.Month ? 0 : 1;
			} else {
				if (useCurrentProgress) {
					startValue = CurrentProgress;
				} else {
					startValue = mode == CalendarMode.Month ? 0 : 1;
				}
				endValue = mode == CalendarMode.Month ? 1 : 0;
			}

			animator.Animate(Update, () => Complete(cancelChanges), startValue, endValue);
		}

		void Prepare()
		{
			SetLayoutHeight(calendar.HostView.Height);
			// Switching to Month sets the new mode at once, starting with HeightProgress 0.
			if (mode == CalendarMode.Month) {
				calendar.Mode = mode;
				calendar.Content.HeightProgress = 0;
			}

			startHeight = calendar.HostView.Height;
			endHeight = calendar.EstimateHeightRequired(mode);

			calendar.Content.ResizingMode = true;
		}

		void SetLayoutHeight(float height)
		{
			calendar.HostView.Height=height;
			calendar.RequestLayout();
		}

		// Progress - how big is BIG Calendar (0..1)
		void Update(float progress)
		{
			calendar.Content.HeightProgress = progress;
			if (!isAnimating)
				calendar.Content.ResizingMode = progress == 1 ? false : true;
			// Progress measures the month size, so for Week it is inverted before being mapped
			// onto the start-to-end height range.
			float heightProgress = mode == CalendarMode.Month ? progress : (1 - progress);
			SetLayoutHeight(startHeight + ((float)endHeight - startHeight) * heightProgress);
		}

		float CurrentProgress { get { return calendar.Content.HeightProgress; } }

		void Complete(bool isCancelled)
		{
			isAnimating = false;
			calendar.AnimationsEnabled = true;
			calendar.Content.ResizingMode = false;
			calendar.Content.HeightProgress = 1;
			calendar.Mode = isCancelled ? originalMode : mode;
			SetLayoutHeight(isCancelled ? startHeight : endHeight);
		}

		public void Cleanup()
		{
			calendar = null;
		}
	}
}
