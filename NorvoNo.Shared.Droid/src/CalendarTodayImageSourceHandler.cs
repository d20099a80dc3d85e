/*
 * Renders a calendar-style icon bitmap that shows a day number. A layout is inflated and its date
 * text is set, then it is measured and laid out at a fixed square size and drawn to a bitmap.
 * Image sources of any other type yield null.
 */
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AImageView = Android.Widget.ImageView;

namespace NorvoNo.Shared.Droid
{
	public class CalendarTodayImageSourceHandler : IImageSourceHandler
	{
		public CalendarTodayImageSourceHandler() { }

		public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Android.Content.Context context, CancellationToken cancelationToken = default(CancellationToken))
		{
			if (imagesource is CalendarTodayImageSource calendarImageSource)
			{
				var layout = LayoutInflater.From(context).Inflate(Resource.Layout.calendar_today_icon_layout, null);
				layout.FindViewById<Android.Widget.TextView>(Resource.Id.date).Text = calendarImageSource.Day.ToString();
				var size = context.Resources.GetDimensionPixelSize(Resource.Dimension.action_bar_icon_size);
				// Both dimensions use Exactly with the action-bar icon size, so the view becomes a
				// square of that many pixels. The inflated view is detached, so without Measure
				// and Layout it would have zero size when rendered.
				layout.Measure(Android.Views.View.MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly), Android.Views.View.MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly));
				layout.Layout(0, 0, size, size);
				return ViewHelper.RenderView(layout);
			}
			return null;
		}
	}
}
