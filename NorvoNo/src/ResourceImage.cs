/*
 * Defines image sources that only describe an image: a calendar-today icon with a day number, an
 * SVG picked by file name or icon name with size, padding, aspect and tint settings, and a file
 * image with a tint. The static factories create an instance and fill in its properties.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class CalendarTodayImageSource : ImageSource
    {
        public CalendarTodayImageSource() { }

        public int Day { get; set; }

        /// <summary>
        /// Returns the base ImageSource type, so a caller that needs Day must cast back to
        /// CalendarTodayImageSource.
        /// </summary>
        public static ImageSource WithDay(int day)
        {
            return new CalendarTodayImageSource { Day = day };
        }
    }

	public partial class SvgImageSource : ImageSource
	{
		public SvgImageSource() { }


		public string SvgName { get; set; }

		public string MaterialIcon { get; set; }

		public Size? RenderSize { get; set; }

		public Size? Padding { get; set; } = null;

		public bool RetainAspectRatio { get; set; } = false;

		/// <summary>
		/// Sets SvgName and leaves MaterialIcon null; RenderSize always gets a value here because
		/// the renderSize parameter is a non-nullable Size.
		/// </summary>
		public static ImageSource FromSvgFile(string svgName, Size renderSize, bool retainAspectRatio = false, Size? padding = default(Size?), Color? tint = default(Color?))
		{
			return new SvgImageSource
			{
				SvgName = svgName,
				RenderSize = renderSize,
				RetainAspectRatio = retainAspectRatio,
				Tint = tint,
				Padding = padding
			};
		}

		/// <summary>
		/// Sets MaterialIcon instead of SvgName; unlike FromSvgFile, renderSize may be null, which
		/// leaves RenderSize unset.
		/// </summary>
		public static ImageSource FromSvgIcon(string materialIcon, Size? renderSize, bool retainAspectRatio = false, Size? padding = default(Size?), Color? tint = default(Color?))
        {
            return new SvgImageSource
            {
                MaterialIcon = materialIcon,
                RenderSize = renderSize,
                RetainAspectRatio = retainAspectRatio,
                Tint = tint,
                Padding = padding
            };
        }
	}

	public partial class TintedImageSource : ImageSource
	{
		public TintedImageSource()
		{
		}

		public string File { get; set; }

		/// <summary>
		/// Returns the concrete type, so callers can read File without a cast.
		/// </summary>
		public static TintedImageSource FromFile(string file, Color tint)
		{
			return new TintedImageSource { File = file, Tint = tint };
		}
	}

}
