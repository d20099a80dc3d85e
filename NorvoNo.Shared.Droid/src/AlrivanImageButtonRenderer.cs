/*
 * Android renderer registered for every Xamarin.Forms ImageButton that replaces a default
 * background with the theme's selectable item background. It applies this when a new element is
 * attached and again whenever BackgroundColor changes, each time after the base renderer has
 * handled the event, so this background is set last.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ImageButton), typeof(NorvoNo.Shared.Droid.AlrivanImageButtonRenderer))]

namespace NorvoNo.Shared.Droid
{
	public class AlrivanImageButtonRenderer : ImageButtonRenderer
	{
		public AlrivanImageButtonRenderer(Android.Content.Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<ImageButton> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
			{
				UpdateBackground();
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
			{
				UpdateBackground();
			}
		}

		private void UpdateBackground()
		{
			// Only a default background is replaced by the theme's selectable ripple. An explicit
			// BackgroundColor is left to the base renderer.
			if (Element.BackgroundColor == Color.Default)
			{
				var outValue = new Android.Util.TypedValue();
				// The final true resolves theme references, so ResourceId is the drawable that the
				// attribute points to.
				Context.Theme.ResolveAttribute(Resource.Attribute.selectableItemBackground, outValue, true);
				this.SetBackgroundResource(outValue.ResourceId);
			}
		}

	}
}
