using Xamarin.Forms;

namespace NorvoNo
{
	public partial class SvgImageSource
	{
		/// <summary>
		/// Colour laid over the drawn icon; null draws it in its own colours.
		/// </summary>
		public Color? Tint { get; set; }

		/// <summary>
		/// When set, the drawing is cut to the icon's own bounds (no surrounding padding) and shown
		/// at TargetSize.
		/// </summary>
		public bool Crop { get; set; }

		public Size? TargetSize { get; set; }

		public static ImageSource FromSvgFile(string svgName, Size renderSize, bool crop, Size targetSize, Color? tint = default(Color?))
		{
			return new SvgImageSource
			{
				SvgName = svgName,
				RenderSize = renderSize,
				Crop = crop,
				TargetSize = targetSize,
				Tint = tint
			};
		}
	}
}
