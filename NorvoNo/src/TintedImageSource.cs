using Xamarin.Forms;

namespace NorvoNo
{
	public partial class TintedImageSource
	{
		/// <summary>
		/// Colour laid over the image file.
		/// </summary>
		public Color Tint { get; set; }
	}
}
