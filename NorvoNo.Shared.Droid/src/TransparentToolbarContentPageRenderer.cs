/*
 * Android renderer for TransparentToolbarContentPage that re-tints its toolbar item icons whenever
 * the page's toolbar items change, the view's size changes, or the parent navigation page pops
 * back to such a page. OnElementChanged moves the CollectionChanged subscription from the old
 * element to the new one. OnAttachedToWindow moves the Popped and PoppedToRoot subscriptions to
 * the current parent, and Dispose removes both subscriptions. Each trigger calls
 * ColorizeToolbarIcons, which acts only when its guards pass.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Runtime;
using NorvoNo.Shared.Droid;
using AndroidX.AppCompat.Widget;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.TransparentToolbarContentPage), typeof(NorvoNo.Shared.Droid.TransparentToolbarContentPageRenderer))]

namespace NorvoNo.Shared.Droid
{
	public class TransparentToolbarContentPageRenderer : PageRenderer
	{
		/// <summary>
		/// Remembers the navigation page whose Popped and PoppedToRoot events are subscribed, so a
		/// later attach or Dispose can detach exactly those handlers.
		/// </summary>
		NavigationPage elementNavigationPage = null;

		public TransparentToolbarContentPageRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
		{
			base.OnElementChanged(e);

			// Unhooks the previous page's items first, so a replaced element no longer calls into
			// this renderer; only ObservableCollection instances are handled, so other collection
			// types are never subscribed.
			if (e.OldElement is TransparentToolbarContentPage ttcp && ttcp.ToolbarItems is ObservableCollection<ToolbarItem> old)
			{
				old.CollectionChanged -= ObservableToolbarItems_CollectionChanged;

			}

			if (e.NewElement is TransparentToolbarContentPage transToolbarPage
				&& transToolbarPage.ToolbarItems is ObservableCollection<ToolbarItem> newItems && newItems != null)
			{
				newItems.CollectionChanged += ObservableToolbarItems_CollectionChanged;
			}
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			/* The need for subscription here was shown thanks to this super helpful post:
			 * https://forums.xamarin.com/discussion/94900/custom-renderer-lost-after-navigation-on-asp */
			if (elementNavigationPage != null)
			{
				// Detaching the earlier subscription before subscribing again keeps repeated
				// attaches from stacking duplicate handlers.
				elementNavigationPage.Popped -= NavigationPage_Popped;
				elementNavigationPage.PoppedToRoot -= NavigationPage_Popped;
			}

			if (Element is TransparentToolbarContentPage && Element.Parent is NavigationPage parentNavPage)
			{
				parentNavPage.Popped += NavigationPage_Popped;
				parentNavPage.PoppedToRoot += NavigationPage_Popped;
				elementNavigationPage = parentNavPage;
			}
		}

		void NavigationPage_Popped(object sender, NavigationEventArgs e)
		{
			// After a pop, re-tint only when the page now on top is a
			// TransparentToolbarContentPage.
			if (sender is NavigationPage navPage && navPage.CurrentPage is TransparentToolbarContentPage)
			{
				ColorizeToolbarIcons();
			}
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);

			ColorizeToolbarIcons();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Mirrors the unsubscriptions made in OnElementChanged and OnAttachedToWindow;
				// clearing the field keeps these handlers from being removed a second time.
				if (Element?.ToolbarItems is ObservableCollection<ToolbarItem> old)
				{
					old.CollectionChanged -= ObservableToolbarItems_CollectionChanged;
				}

				if (elementNavigationPage != null)
				{
					elementNavigationPage.Popped -= NavigationPage_Popped;
					elementNavigationPage.PoppedToRoot -= NavigationPage_Popped;
					elementNavigationPage = null;
				}
			}

			base.Dispose(disposing);
		}

		void ObservableToolbarItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ColorizeToolbarIcons();
		}

		/// <summary>
		/// Colorizes toolbaritem icons according to the current Page's IToolbarColorOptions values.
		/// Note that we must only invoke this method when the Renderer is currently shown on screen.
		/// Otherwise it may greatly mess up app performance.
		/// </summary>
		void ColorizeToolbarIcons()
		{
			// Does nothing unless the renderer is shown, the page has at least one toolbar item,
			// it implements IToolbarColorOptions, and the context is a FormsAppCompatActivity.
			if (IsShown && Element?.ToolbarItems?.Any() == true
				&& Element is IToolbarColorOptions toolbarColorOptions && Context is FormsAppCompatActivity context)
			{
				// The toolbar is looked up from the activity by resource id on every call; if none
				// is found, the null-conditional call skips tinting.
				var toolbar = context.FindViewById<Toolbar>(Resource.Id.toolbar);
				toolbar?.SetIconTintColor(toolbarColorOptions.ToolbarItemTintColor.ToAndroid(), Element.ToolbarItems);
			}
		}
	}
}
