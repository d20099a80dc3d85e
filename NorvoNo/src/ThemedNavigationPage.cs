/*
 * Navigation page that keeps the bar colors matched to its top child and passes cleanup on to the
 * pages it holds. Added and removed children are tracked in a private list, and the bar is
 * recolored after each change and on theme messages while visible. A removed child that supports
 * cleanup is cleaned at once, and Cleanup cleans those still held.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ThemedNavigationPage : NavigationPage, ICleanable
    {
        /// <summary>
        /// Mirrors the page's children in order; its last entry decides the bar colors.
        /// </summary>
        private List<Element> children = new List<Element>();

        public ThemedNavigationPage() : base() { UpdateColors(CurrentPage); }
        public ThemedNavigationPage(Page page) : base(page) { UpdateColors(CurrentPage); }

        public void Cleanup()
        {
            children?.ForEach(x => (x as ICleanable)?.Cleanup());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Subscribe<object>(this, "Messaging_ThemeChanged", ThemeMonitor_ThemeChanged);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<object>(this, "Messaging_ThemeChanged");
        }

        private void ThemeMonitor_ThemeChanged(object obj)
            => Device.BeginInvokeOnMainThread(() => UpdateColors(CurrentPage));

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            // A child page goes to its index in the navigation stack when that index is inside the
            // list; otherwise it is appended, so a page at stack index 2 with two entries tracked
            // is appended.
            int index = child is Page page ? Navigation.NavigationStack.ToList().IndexOf(page) : -1;
            if (index >= 0 && index < children.Count)
                children.Insert(index, child);
            else
                children.Add(child);
            // The bar takes the colours of the top page; a non-page child on top gets the
            // standard toolbar colours.
            UpdateColors(children.LastOrDefault() as Page);
        }

        protected override void OnChildRemoved(Element child, int oldLogicalIndex)
        {
            base.OnChildRemoved(child, oldLogicalIndex);
            // The framework's logical index is used directly, so this list must stay in the same
            // order as the page's logical children.
            children.RemoveAt(oldLogicalIndex);
            (child as ICleanable)?.Cleanup();
            UpdateColors(children.LastOrDefault() as Page);
        }

        public void UpdateColors(Page page)
        {
            // A transparent-toolbar page gets its own text color; any other page, or null, gets
            // the standard toolbar colors.
            if (page is TransparentToolbarContentPage)
            {
                BarTextColor = PresentationTheme.CustomAppTheme.TransparentToolbarItemColor;
                // On iOS the bar is clear so the content shows through; other platforms use the
                // content background color.
                BarBackgroundColor = Device.RuntimePlatform == Device.iOS ? Color.Transparent : PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            }
            else
            {
                BarTextColor = PresentationTheme.CustomAppTheme.ToolbarItemColor;
                BarBackgroundColor = PresentationTheme.CustomAppTheme.ToolbarBackgroundColor;
            }
        }
    }
}
