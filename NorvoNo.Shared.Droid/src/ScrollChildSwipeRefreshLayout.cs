/*
 * Implements a swipe-to-refresh layout that starts a refresh only when nothing inside its first
 * child can still scroll up. A CustomScrollView child answers for itself alone. Any other child is
 * searched depth-first, including the child itself, and one scrollable descendant is enough to
 * block the pull.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using System.Collections.Generic;
using System.Linq;
using AndroidX.SwipeRefreshLayout.Widget;

namespace NorvoNo.Shared.Droid
{
	public class ScrollChildSwipeRefreshLayout : SwipeRefreshLayout
	{
		public ScrollChildSwipeRefreshLayout(Context context)
			: base(context)
		{
		}

		public ScrollChildSwipeRefreshLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public override bool CanChildScrollUp()
		{
			var child = GetChildAt(0);
			if (child is CustomScrollView customScrollView)
            {
                // -1 asks whether the view can scroll toward its top, that is, whether it is not
                // already at the start.
                return child.CanScrollVertically(-1);
            }
            else
            {
                var viewTree = GetChildrenRecursively(child);
                return viewTree.Any(v => v.CanScrollVertically(-1));
            }
        }

        /// <summary>
        /// Yields lazily in pre-order (a view, then each child's subtree), so Any in
        /// CanChildScrollUp stops at the first match. A null view yields nothing.
        /// </summary>
        public IEnumerable<View> GetChildrenRecursively(View v)
        {
            if (null == v)
                yield break;

            yield return v;

            var grp = v as ViewGroup;
            if (null != grp)
            {
                for (int i = 0; i < grp.ChildCount; i++)
                {
                    foreach (var child in GetChildrenRecursively(grp.GetChildAt(i)))
                    {
                        yield return child;
                    }
                }
            }
        }
    }
}
