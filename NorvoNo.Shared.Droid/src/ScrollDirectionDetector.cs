/*
 * Turns AbsListView scroll callbacks into ScrollUp and ScrollDown events. OnScrollStateChanged
 * arms detection and reloads the pixel threshold. OnScroll compares the first visible item index
 * and the first child's top offset with the last reported values, and raises one event once the
 * change is significant. ListView must be set for pixel offsets to count; without it the top reads
 * as 0 and only index changes register.
 */
using System;
using Android.Widget;

namespace NorvoNo.Shared.Droid
{
	public class ScrollDirectionDetector : Java.Lang.Object, AbsListView.IOnScrollListener
	{
		int previousFirstItemTop;
		int previousFirstVisibleItem;
		AbsListView listView = null;
		int minSignificantScroll;
		bool scrollStateChanged;
		int scrollDirection;

		public AbsListView ListView {
			get { return listView; }
			set { listView = value; }
		}

		public event EventHandler ScrollUp;
		public event EventHandler ScrollDown;

		public void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
		{
			// When the index-implied direction differs from the last reported one, detection is
			// armed only if the first visible item really changed; the same index disarms it.
			if (((previousFirstVisibleItem > firstVisibleItem) ? -1 : 1) != scrollDirection)
				scrollStateChanged = !(firstVisibleItem == previousFirstVisibleItem);

			if (!scrollStateChanged) return;

			var newItemTop = FirstItemTop ();
			// Example: with a threshold of 8 and the same first item, a top moving from 0 to -10
			// is significant (10 >= 8) and raises ScrollUp, while 0 to -5 is not.
			if (IsSignificantDelta (firstVisibleItem, newItemTop)) {
				scrollStateChanged = false;
				if (firstVisibleItem > previousFirstVisibleItem || 
				    (firstVisibleItem == previousFirstVisibleItem && previousFirstItemTop > newItemTop)) {
					if (ScrollUp != null) ScrollUp (this, EventArgs.Empty);
				} else {
					if (ScrollDown != null) ScrollDown (this, EventArgs.Empty);
				}
				// The stored direction comes from the index alone, so a pixel-only move within one
				// item records 1.
				scrollDirection = ((previousFirstVisibleItem > firstVisibleItem) ? -1 : 1);
				previousFirstItemTop = newItemTop;
				previousFirstVisibleItem = firstVisibleItem;
			}
		}

		public void OnScrollStateChanged (AbsListView view, Android.Widget.ScrollState scrollState)
		{
			// Until this runs, the threshold is 0, so any armed OnScroll counts as significant.
			minSignificantScroll = view.Context.Resources.GetDimensionPixelOffset (Resource.Dimension.action_min_significant_scroll);
			scrollStateChanged = true;
		}

		bool IsSignificantDelta (int firstVisibleItem, int newItemTop)
		{
			return (previousFirstVisibleItem != firstVisibleItem || 
			Math.Abs (previousFirstItemTop - newItemTop) >= minSignificantScroll);
		}

		int FirstItemTop ()
		{
			if (listView == null || listView.ChildCount == 0)
				return 0;
			return listView.GetChildAt (0).Top;
		}
	}
}
