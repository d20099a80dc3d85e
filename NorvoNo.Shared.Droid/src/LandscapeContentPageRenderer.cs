/*
 * Forces landscape orientation while the page's renderer is attached to a window. On detach, it
 * restores the orientation the activity had requested before.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.LandscapeContentPage), typeof(NorvoNo.Shared.Droid.LandscapeContentPageRenderer))]

namespace NorvoNo.Shared.Droid
{
	public class LandscapeContentPageRenderer : PageRenderer
	{
		/// <summary>
		/// Starts as Unspecified and is overwritten on each attach.
		/// </summary>
		private global::Android.Content.PM.ScreenOrientation previousRequestedOrientation = global::Android.Content.PM.ScreenOrientation.Unspecified;

		public LandscapeContentPageRenderer(global::Android.Content.Context context) : base(context)
		{
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			if (this.Context is global::Android.App.Activity activity)
			{
				this.previousRequestedOrientation = activity.RequestedOrientation;
				activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Landscape;
			}
		}

		protected override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			if (this.Context is global::Android.App.Activity activity)
			{
				activity.RequestedOrientation = previousRequestedOrientation;
			}
		}
	}
}
