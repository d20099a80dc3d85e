/*
 * Wraps an Android ViewGroup so the shared calendar logic can add and remove child views through
 * IGenericView wrappers. Removal of a single view goes through the wrapper's RemoveFrom, so a
 * CoreFadingView can fade out before it leaves the container.
 */
using Android.Views;
using NorvoNo.UI;

namespace NorvoNo.Shared.Droid
{
    public class CoreCompositeView : CoreGenericView, ICompositeView
    {
        private ViewGroup container;

        public CoreCompositeView(ViewGroup container)
            : base(container)
        {
            this.container = container;
        }

        public void AddSubview(IGenericView view)
        {
            container.AddView((view as CoreGenericView).View);
        }

        public void AddSubviewAt(IGenericView view, int index)
        {
            container.AddView((view as CoreGenericView).View, index);
        }

        /// <summary>
        /// Delegating to the wrapper lets the subclass choose how removal happens, rather than
        /// removing at once.
        /// </summary>
        public void RemoveSubview(IGenericView view)
        {
            (view as CoreGenericView).RemoveFrom(container);
        }

        /// <summary>
        /// Children are removed directly by index, one at a time from the front, with no fade,
        /// until none remain.
        /// </summary>
        public void RemoveAll()
        {
            while (container.ChildCount > 0)
            {
                container.RemoveViewAt(0);
            }
        }
    }
}
