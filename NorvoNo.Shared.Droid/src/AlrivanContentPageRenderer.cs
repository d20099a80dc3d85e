/*
 * Android renderer registered for Xamarin.Forms ContentPage that keeps the activity toolbar's icon
 * tint matched to the page. It recolors the icons when the page's toolbar items change, when the
 * parent NavigationPage pops, and when the view changes size. Item-change handlers move from the
 * old page to the new one in OnElementChanged. Navigation handlers are attached in
 * OnAttachedToWindow and removed on the next attach and in Dispose. After Dispose,
 * ColorizeToolbarIcons does nothing.
 */
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Android.Content;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Graphics;
using AndroidX.Core.View;
using AApp = Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ContentPage), typeof(NorvoNo.Shared.Droid.AlrivanContentPageRenderer))]

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Subclasses reuse the toolbar handling here and add their own behavior through
    /// OnObservableToolbarItemsCollectionChanged, OnNavigationPagePushed and
    /// OnNavigationPagePopped.
    /// </summary>
    public class AlrivanContentPageRenderer : PageRenderer
    {
        /// <summary>
        /// Navigation page this renderer is subscribed to; it is kept so the same handlers can be
        /// removed on the next attach and on dispose.
        /// </summary>
        protected NavigationPage elementNavigationPage;

        /// <summary>
        /// Set in Dispose; once true, ColorizeToolbarIcons returns early.
        /// </summary>
        private bool disposed = false;

        public AlrivanContentPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            ContentPage oldElement = e.OldElement as ContentPage;
            if (oldElement != null)
            {
                // Unhooks from the previous page's toolbar items, so a replaced page no longer
                // triggers recoloring through this renderer.
                ObservableCollection<ToolbarItem> oldCollection = oldElement.ToolbarItems as ObservableCollection<ToolbarItem>;
                if (oldCollection != null)
                    oldCollection.CollectionChanged -= ObservableToolbarItems_CollectionChanged;
            }

            ContentPage newElement = e.NewElement as ContentPage;
            if (newElement != null)
            {
                NavigationPage parent = newElement.Parent as NavigationPage;
                // Subscribes only when the page's direct parent is a NavigationPage whose current
                // page is a ContentPage, and only if ToolbarItems is an ObservableCollection;
                // otherwise item changes go unnoticed here.
                if (parent != null && parent.CurrentPage is ContentPage)
                {
                    ObservableCollection<ToolbarItem> items = newElement.ToolbarItems as ObservableCollection<ToolbarItem>;
                    if (items != null)
                        items.CollectionChanged += ObservableToolbarItems_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Runs the subclass hook first, then recolors, so new or replaced toolbar icons get the
        /// tint.
        /// </summary>
        private void ObservableToolbarItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnObservableToolbarItemsCollectionChanged(e);
            ColorizeToolbarIcons();
        }

        protected virtual void OnObservableToolbarItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Removes handlers from the stored page first, so attaching to the window again does
            // not subscribe twice.
            if (elementNavigationPage != null)
            {
                elementNavigationPage.Popped -= NavigationPage_Popped;
                elementNavigationPage.PoppedToRoot -= NavigationPage_Popped;
                elementNavigationPage.Pushed -= NavigationPage_Pushed;
            }

            ContentPage contentPage = Element as ContentPage;
            if (contentPage != null)
            {
                NavigationPage navigationPage = contentPage.Parent as NavigationPage;
                if (navigationPage != null)
                {
                    // Popped and PoppedToRoot share one handler that recolors; Pushed only calls
                    // the subclass hook and does not recolor.
                    navigationPage.Popped += NavigationPage_Popped;
                    navigationPage.PoppedToRoot += NavigationPage_Popped;
                    navigationPage.Pushed += NavigationPage_Pushed;
                    elementNavigationPage = navigationPage;
                }
            }
        }

        private void NavigationPage_Pushed(object sender, NavigationEventArgs e)
        {
            OnNavigationPagePushed();
        }

        private void NavigationPage_Popped(object sender, NavigationEventArgs e)
        {
            OnNavigationPagePopped();
            ColorizeToolbarIcons();
        }

        protected virtual void OnNavigationPagePushed() { }
        protected virtual void OnNavigationPagePopped() { }

        /// <summary>
        /// Every size change, including the first layout, triggers another recolor attempt.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            ColorizeToolbarIcons();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag is set before unsubscribing and before base.Dispose, so any later call
                // to ColorizeToolbarIcons is ignored.
                disposed = true;
                if (elementNavigationPage != null)
                {
                    elementNavigationPage.Popped -= NavigationPage_Popped;
                    elementNavigationPage.PoppedToRoot -= NavigationPage_Popped;
                    elementNavigationPage.Pushed -= NavigationPage_Pushed;
                    elementNavigationPage = null;
                }
            }

            base.Dispose(disposing);
        }

        public void ColorizeToolbarIcons()
        {
            if (disposed)
            {
                //avoids robotic cases where the toolbar color changes after the page is already destroyed.
                return;
            }

            // Continues only if the view is shown, the page has at least one toolbar item, the
            // page implements IToolbarColorOptions and the context is a FormsAppCompatActivity; if
            // any check fails, nothing is recolored.
            if (IsShown && Element?.ToolbarItems?.Any() == true)
            {
                IToolbarColorOptions element = Element as IToolbarColorOptions;
                if (element != null)
                {
                    FormsAppCompatActivity context = Context as FormsAppCompatActivity;
                    if (context != null)
                    {
                        // The toolbar is looked up in the activity by resource id rather than
                        // taken from this renderer's view; if it is not found, no icons are
                        // tinted.
                        Toolbar toolbar = context.FindViewById<Toolbar>(Resource.Id.toolbar);
                        toolbar?.SetIconTintColor(element.ToolbarItemTintColor.ToAndroid(), Element.ToolbarItems);

                        // The back icon uses the app theme's ToolbarItemColor, not the page's
                        // tint; a null toolbar is handled inside ColorizeBackButton.
                        AlrivanContentPageRenderer.ColorizeBackButton(toolbar, PresentationTheme.CustomAppTheme.ToolbarItemColor);
                    }
                }
            }
        }

        /// <summary>
        /// Tints the toolbar's CollapseIcon with a SrcAtop blend filter, so the color covers only
        /// the icon's opaque pixels; does nothing if the toolbar or the icon is null.
        /// </summary>
        public static void ColorizeBackButton(Toolbar toolbar, Color color)
        {
            if (toolbar != null)
                toolbar.CollapseIcon?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(color.ToAndroid(), BlendModeCompat.SrcAtop));
        }
    }
}
