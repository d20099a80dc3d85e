/*
 * Adds extension helpers for Xamarin.Forms pages and views: iOS-specific page settings, minimal
 * DetailHeaderInfo objects built from two view types, list and scroll positioning, color tween
 * animations, and toolbar overflow handling. Overflow toolbar items become secondary items on
 * Android and sit behind a single "more" button that opens an action picker elsewhere. ColorTo
 * builds a per-channel interpolation and hands it to ColorAnimation, which turns the animation's
 * finish callback into an awaitable task.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using NorvoNo.Utility;
using static Xamarin.Forms.Grid;
using NorvoNo.BL;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using Page = Xamarin.Forms.Page;
using Cell = Xamarin.Forms.Cell;
using ListView = Xamarin.Forms.ListView;
using ScrollView = Xamarin.Forms.ScrollView;
using VisualElement = Xamarin.Forms.VisualElement;

namespace NorvoNo
{
    public static class FormsPageExtensions
    {
        /// <summary>
        /// Returns the page itself so the call can be chained onto a constructor; the setting only
        /// affects iOS.
        /// </summary>
        public static TPage SetiOSModalPresentationStyle<TPage>(this TPage page) where TPage : Page
        {
            page.On<iOS>().SetModalPresentationStyle(UIModalPresentationStyle.FormSheet);
            return page;
        }

        public static TPage SetSafeAreas<TPage>(this TPage page) where TPage : Page
        {
            page.On<iOS>().SetUseSafeArea(true);
            return page;
        }

        /// <summary>
        /// Forwards to the IList overload, which decides the platform-specific layout.
        /// </summary>
        public static void AddOverflowToolbarItems<TPage>(this TPage page, params ToolbarItem[] toolbarItems) where TPage : Page
        {
            page.ToolbarItems.AddOverflowToolbarItems(toolbarItems);
        }
    }

    public static class FormsViewExtensions
    {
        /// <summary>
        /// Returns null for null input; otherwise the header holds a single RECORD_NAME field
        /// carrying the view's Title.
        /// </summary>
        public static DetailHeaderInfo ToDetailHeaderInfo(this TitleValueImageMoreView titleValueImageMoreView)
        {
            if (titleValueImageMoreView == null)
                return null;

            return new DetailHeaderInfo
            {
                FIELDS = new List<EntityField>
                {
                    new EntityField
                    {
                        FIELD_ID = "RECORD_NAME",
                        STRING_VALUE = titleValueImageMoreView.Title
                    }
                }
            };
        }

        /// <summary>
        /// The ticket number goes into a highlight render item rather than into FIELDS, unlike the
        /// overload above.
        /// </summary>
        public static DetailHeaderInfo ToDetailHeaderInfo(this RelatedTicketItemView relatedTicketItemView)
        {
            if (relatedTicketItemView == null)
                return null;

            return new DetailHeaderInfo
            {
                HIGHLIGHT_RENDER_ITEMS = new List<EntityRenderItem>
                {
                    new EntityRenderItem
                    {
                        FIELDS = new List<EntityField>
                        {
                            new EntityField
                            {
                                FIELD_ID = "TICKET_NUMBER",
                                STRING_VALUE = relatedTicketItemView.TicketNumber
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Does nothing when the list or its source is null.
        /// </summary>
        public static void ScrollToTop(this ListView listView)
        {
            if (listView?.ItemsSource != null)
            {
                var item = listView.ItemsSource.Cast<object>().FirstOrDefault();
                // For a grouped source the first item is itself a group, so its first element is
                // the row that gets scrolled to.
                if (item is IEnumerable subItem)
                {
                    item = subItem.Cast<object>().FirstOrDefault();
                }

                listView.ScrollTo(item, ScrollToPosition.Start, false);
            }
        }

        /// <summary>
        /// X and Y are relative to each element's parent, so the offsets are summed up the chain
        /// until target, which is not added. For example, a child at (10,5) in a layout at (0,40)
        /// inside target gives (10,45). If target is not an ancestor, the sum runs to the first
        /// parent that is not a VisualElement.
        /// </summary>
        public static Point GetPositionInView(this VisualElement visualElement, VisualElement target)
        {
            var current = visualElement;
            var position = new Point();
            while (current != null && current != target)
            {
                position = position.Offset(current.X, current.Y);
                current = current.Parent as VisualElement;
            }

            return position;
        }

        public static void ScrollTo(this ScrollView scrollView, double x, double y, uint duration)
        {
            // Tweens the vertical offset from the current ScrollY to y, and each frame jumps there
            // with an unanimated ScrollToAsync.
            var scrollAnimation = new Animation((val) => scrollView.ScrollToAsync(0, val, false),
                                                scrollView.ScrollY,
                                                y);
            // 16 ms per frame, about 60 frames a second, with linear easing over the given
            // duration.
            scrollAnimation.Commit(scrollView, "ScrollTo", 16, duration, Easing.Linear);
        }

        public static Task<bool> ColorTo(this VisualElement self, Color fromColor, Color toColor, Action<Color> interpolator, uint length = 250, Easing easing = null)
        {
            // Each channel moves linearly with progress t from 0 to 1; for example, red going from
            // 0.2 to 1.0 is 0.6 at t = 0.5.
            Func<double, Xamarin.Forms.Color> transform = (t) => Color.FromRgba(fromColor.R + (t * (toColor.R - fromColor.R)),
                                                                                fromColor.G + (t * (toColor.G - fromColor.G)),
                                                                                fromColor.B + (t * (toColor.B - fromColor.B)),
                                                                                fromColor.A + (t * (toColor.A - fromColor.A)));

            // The interpolator receives each frame's color and must apply it, for example by
            // setting BackgroundColor.
            return ColorAnimation(self, "ColorTo", transform, interpolator, length, easing);
        }

        public static void CancelAnimation(this VisualElement self)
        {
            // Stops only an animation running under the "ColorTo" name on this element.
            self.AbortAnimation("ColorTo");
        }

        static Task<bool> ColorAnimation(VisualElement element, string name, Func<double, Color> transform, Action<Color> interpolator, uint length, Easing easing)
        {
            easing = easing ?? Easing.Linear;
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // The finish callback's flag is true when the animation was aborted, so the task's
            // result is true after CancelAnimation and false on normal completion.
            element.Animate(name, transform, interpolator, 16, length, easing, (v, c) => taskCompletionSource.SetResult(c));
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Prevents the iOS ListView cell touch highlight
        /// </summary>
        /// <param name="cell"></param>
        public static void FixIosListViewCellTapHighlight(this Cell cell)
        {
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Cell.SetDefaultBackgroundColor(cell, Xamarin.Forms.Color.Transparent);
        }

        public static void AddOverflowToolbarItems(this IList<ToolbarItem> target, params ToolbarItem[] toolbarItems)
        {
            // An empty call adds nothing, not even the more button.
            if (toolbarItems.Length == 0)
                return;

            if (Device.RuntimePlatform == Device.Android)
            {
                foreach(var toolbarItem in toolbarItems)
                {
                    // Secondary order places the items in Android's overflow menu, in the order
                    // given; the passed items are changed in place.
                    toolbarItem.Order = ToolbarItemOrder.Secondary;
                    target.Add(toolbarItem);
                }
            }
            else
            {
                // On other platforms a single more button stands in for all the items and opens
                // them in an action picker when tapped.
                target.Add(new ToolbarItem
                {
                    IconImageSource = SvgImageSource.FromSvgFile("more_horiz_black_24dp.svg", renderSize: new Size(24, 24), tint: Color.White),
                    Command = new Command(() =>
                    {
                        // The items are reversed before they reach the picker, so they are listed
                        // last-first.
                        var pickerOptions = toolbarItems.Reverse().ToArray();
                        AlrivanServices.DialogPresenter.ShowActionPicker(null, pickerOptions);
                    }),
                    AutomationId = "More options"
                });
            }
        }

        /// <summary>
        /// Returns the element itself when it is already a T, and null for null input or when the
        /// parent chain leaves VisualElement. The result is typed VisualElement, so callers must
        /// cast it to T.
        /// </summary>
        public static VisualElement FindParent<T>(this VisualElement visualElement)
        {
            if (visualElement is T || visualElement == null)
                return visualElement;

            if (visualElement.Parent is VisualElement parent)
                return FindParent<T>(parent);

            return null;
        }
    }
}
