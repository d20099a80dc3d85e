/*
 * A busy overlay that stacks a half-transparent box and a running activity indicator, each
 * stretched proportionally over the whole layout. Both use theme colors by default, and the two
 * color properties change them afterwards.
 */
using Xamarin.Forms;

using NorvoNo.Reference;

namespace NorvoNo
{
	public class FullScreenActivityIndicatorView: AbsoluteLayout
	{
		BoxView boxView;
		ActivityIndicator activityIndicator;

		public FullScreenActivityIndicatorView()
		{
			AutomationId = AutomationIds.BusyIndicatorElement;
			VerticalOptions = LayoutOptions.Fill;

			// InputTransparent false makes the box take touches, so the content under the overlay
			// cannot be used while it is shown.
			boxView = new BoxView { BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor, InputTransparent = false, Opacity = 0.5 };
            AbsoluteLayout.SetLayoutFlags(boxView, AbsoluteLayoutFlags.All);
            // With AbsoluteLayoutFlags.All, the bounds 0, 0, 1, 1 are proportions, so the box
            // covers the whole layout at any size.
            AbsoluteLayout.SetLayoutBounds(boxView, new Rectangle(0, 0, 1, 1));
            Children.Add(boxView);

			activityIndicator = new ActivityIndicator();
            AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0, 0, 1, 1));
			Children.Add(activityIndicator);

			activityIndicator.IsRunning = true;
			activityIndicator.HorizontalOptions = LayoutOptions.Center;
			activityIndicator.Scale = FormThemes.ActivityIndicatorScale;
			activityIndicator.Color = PresentationTheme.CustomAppTheme.AccentColor;
		}

		public Color ActivityIndicatorColor
		{
			get { return activityIndicator.Color; }
			set { activityIndicator.Color = value; }
		}

		public Color OverlayColor 
		{
			get { return boxView.BackgroundColor; }
			set { boxView.BackgroundColor = value; }
		}
	}
}
