/*
 * Renders TabBarView as a Material TabLayout. For a new element it builds one tab per string in
 * Tabs, tags each tab with its index, and applies the selection and colors. Later changes to
 * background, selection or text color reapply only that part; changes to Tabs are not picked up
 * after the element is set. Tapping a tab runs the element's SelectionCommand with that tab's
 * index. The TabSelected handler is removed when the element changes and on dispose.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Google.Android.Material.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.TabBarView), typeof(NorvoNo.Shared.Droid.TabBarViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class TabBarViewRenderer : ViewRenderer<TabBarView, TabLayout>
    {
        public TabBarViewRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is removed only while the native control still exists.
            if (disposing && Control != null)
                Control.TabSelected -= Control_TabSelected;

            base.Dispose(disposing);
        }

        protected override TabLayout CreateNativeControl()
        {
            return new TabLayout(Context);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TabBarView> e)
        {
            base.OnElementChanged(e);

            // Unsubscribes before a possible resubscribe below, so one control never holds the
            // handler twice.
            if (e.OldElement != null)
            {
                if (Control != null)
                    Control.TabSelected -= Control_TabSelected;
            }

            if (e.NewElement != null)
            {
                // The native control is created once and reused for later elements.
                if (Control == null)
                    SetNativeControl(CreateNativeControl());

                // Subscribing before the tabs are built means that any selection events fired
                // while building also reach the command.
                Control.TabSelected += Control_TabSelected;

                UpdateTabs();
                UpdateSelection();
                UpdateBackgroundColor();
                UpdateTextColor();
            }
        }

        private void Control_TabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            // The tag holds the zero-based position set in UpdateTabs; for example, tapping the
            // third tab executes the command with 2.
            Element?.SelectionCommand?.Execute((int)e.Tab.Tag);
        }

        private void UpdateTabs()
        {
            if (Control != null && Element != null)
            {
                int pos = 0;

                // Clearing first keeps repeated calls from appending duplicate tabs.
                Control.RemoveAllTabs();

                foreach (string item in Element.Tabs)
                {
                    TabLayout.Tab tab = Control.NewTab();
                    // The tag records each tab's position so the selection handler can report an
                    // index instead of text.
                    tab.SetTag(pos++);
                    tab.SetText(item);
                    Control.AddTab(tab);
                }
            }
        }

        private void UpdateSelection()
        {
            if (Control != null && Element != null)
            {
                // Selection is a zero-based index matching the tags; for example, a Selection of 1
                // selects the second tab.
                Control.SelectTab(Control.GetTabAt(Element.Selection));
            }
        }

        protected override void UpdateBackgroundColor()
        {
            // Base applies the background first, then the color is set directly on the TabLayout.
            base.UpdateBackgroundColor();

            if (Control != null && Element != null)
            {
                Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
            }
        }

        private void UpdateTextColor()
        {
            if (Control != null && Element != null)
            {
                Control.SetTabTextColors(Element.UnselectedTextColor.ToAndroid(), Element.SelectedTextColor.ToAndroid());
                // The underline indicator uses the selected text color, so both always match.
                Control.SetSelectedTabIndicatorColor(Element.SelectedTextColor.ToAndroid());
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Each property change reapplies only its own part; other properties fall through to
            // base handling.
            if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
            {
                UpdateBackgroundColor();
            }
            else if (e.PropertyName == TabBarView.SelectionProperty.PropertyName)
            {
                UpdateSelection();
            }
            else if (e.PropertyName == TabBarView.SelectedTextColorProperty.PropertyName
                || e.PropertyName == TabBarView.UnselectedTextColorProperty.PropertyName)
            {
                UpdateTextColor();
            }
        }
    }
}
