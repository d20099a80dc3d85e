/*
 * Tints an AppCompat Toolbar's overflow icon and its action item icons with one color. Action
 * items are matched by index to the ToolbarItems whose order is Default. Items whose icon is a
 * CalendarTodayImageSource keep their own colors.
 */
using System.Collections.Generic;
using AndroidX.AppCompat.View.Menu;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Graphics;
using Android.Content.Res;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using System.Linq;

namespace NorvoNo.Shared.Droid
{
    public static class ToolbarExtensions
    {
        public static void SetIconTintColor(this Toolbar toolbar, Android.Graphics.Color color, IList<ToolbarItem> toolbarItems)
        {
            toolbar.OverflowIcon?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(color, BlendModeCompat.SrcAtop));

            var mainItems = toolbarItems.Where(x => x.Order == ToolbarItemOrder.Default).ToList();
            // Action items are tinted only when their count equals the number of Default-order
            // items, since the tinting pairs them by position; otherwise only the overflow icon is
            // tinted.
            if (toolbar.Menu is MenuBuilder builder && builder.ActionItems.Count == mainItems.Count)
            {
                for (int i = 0; i < mainItems.Count; i++)
                {
                    if (mainItems[i].IconImageSource is CalendarTodayImageSource)
                        continue;

                    builder.ActionItems[i].SetIconTintList(ColorStateList.ValueOf(color));
                }
            }
        }
    }
}
