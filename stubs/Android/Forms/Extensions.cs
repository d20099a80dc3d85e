// Stand-in of Xamarin.Forms.Platform.Android (extension helpers): colour conversion, density-independent pixels and
// the renderer of an element.
using System;
using Android.Content;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
	public static class ColorExtensions
	{
		public static AColor ToAndroid (this Color self) =>
			self.IsDefault ? new AColor (0, 0, 0, 0) : new AColor ((byte) (255 * self.R), (byte) (255 * self.G), (byte) (255 * self.B), (byte) (255 * self.A));

		public static AColor ToAndroid (this Color self, Color defaultColor) => (self.IsDefault ? defaultColor : self).ToAndroid ();

		public static Color ToColor (this AColor color) => Color.FromRgba (color.R, color.G, color.B, color.A);
	}

	public static class ContextExtensions
	{
		/// <summary>Screen density of the stand-in device (pixels per density-independent pixel).</summary>
		public static double Density (this Context context) => Device.Info?.ScalingFactor ?? 1;
		/// <summary>
		/// Density comes from Device.Info's scaling factor here, not from the context's display
		/// metrics as in Xamarin.Forms. At 2.625, 10 dp gives Math.Round(26.25) = 26 px.
		/// </summary>
		public static double ToPixels (this Context self, double dp) => Math.Round (dp * self.Density ());
		public static double FromPixels (this Context self, double pixels) => pixels / self.Density ();
	}

	public static class ViewExtensions
	{
		public static void EnsureId (this global::Android.Views.View view)
		{
			if (view.Id <= 0)
				view.Id = global::Android.Views.View.GenerateViewId ();
		}
	}

	public static class VisualElementExtensions
	{
		public static IVisualElementRenderer GetRenderer (this VisualElement self) => Platform.GetRenderer (self);
	}
}
