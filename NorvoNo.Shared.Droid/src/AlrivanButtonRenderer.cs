/*
 * Applies to every Xamarin.Forms Button on Android. When the element keeps the default background
 * color, the native control gets the drawable that the theme's selectableItemBackground attribute
 * points to. Any explicit color goes through the base renderer.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Button), typeof(NorvoNo.Shared.Droid.AlrivanButtonRenderer))]

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Custom button renderer to handle background of button if it wasn't set
    /// </summary>
    public class AlrivanButtonRenderer : ButtonRenderer
    {
		public AlrivanButtonRenderer(Context context) : base(context)
		{
		}

		protected override void UpdateBackgroundColor()
		{
            if (Element.BackgroundColor == Xamarin.Forms.Color.Default)
            {
                var attrs = new TypedValue();
                // Passing true resolves attribute references, so ResourceId holds the final
                // drawable resource rather than another attribute.
                Context.Theme.ResolveAttribute(Resource.Attribute.selectableItemBackground, attrs, true);
                Control?.SetBackgroundResource(attrs.ResourceId);
            }
            else
                base.UpdateBackgroundColor();
		}
    }
}
