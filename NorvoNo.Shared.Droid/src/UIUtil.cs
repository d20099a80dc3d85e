/*
 * Screen measurement helpers that read window size through CurrentWindowMetrics on Android R and
 * later, and through Display.GetSize on earlier versions. GetCurrentOrientation combines that size
 * with the display's rotation to produce a ScreenOrientation value.
 */
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.App;
using Android.Runtime;
using Android.Views;

namespace NorvoNo.Shared.Droid
{
    public class UIUtil
    {
		public static ScreenOrientation GetCurrentOrientation(Activity context)
		{
			var toReturn = ScreenOrientation.Portrait;
	
			// The using block disposes the managed WindowManager wrapper after it has been read.
			using (var windowManager = context.WindowManager)
			{
				Point size;
				if (Build.VERSION.SdkInt >= BuildVersionCodes.R)
				{
					var bounds = windowManager.CurrentWindowMetrics.Bounds;
					size = new Point(bounds.Width(), bounds.Height());
				}
				else
				{
					size = new Point();
					windowManager.DefaultDisplay.GetSize(size);
				}

				var iWidth = size.X;
				var iHeight = size.Y;
				// Rotation is read from the default display on every API level, even when the size
				// came from the window metrics.
				var rotationState = windowManager.DefaultDisplay.Rotation;

				// At 0 or 180 degrees the device is in its natural orientation. If the window is
				// wider than it is tall, that natural orientation is landscape. At 90 or 270
				// degrees, width greater than height means the device was turned from portrait.
				if ((rotationState == SurfaceOrientation.Rotation0) || (rotationState == SurfaceOrientation.Rotation180))
				{
					// For example, a 1280x800 window at Rotation180 gives ReverseLandscape. A
					// square window counts as portrait.
					if (iWidth > iHeight)
					{
						toReturn = (rotationState == SurfaceOrientation.Rotation0)
							? ScreenOrientation.Landscape
							: ScreenOrientation.ReverseLandscape;
					}
					else
					{
						toReturn = (rotationState == SurfaceOrientation.Rotation0)
							? ScreenOrientation.Portrait
							: ScreenOrientation.ReversePortrait;
					}
				}
				else
				{
					if (iWidth > iHeight)
					{
						// For example, a 2000x1000 window gives Landscape at Rotation90 and
						// ReverseLandscape at Rotation270.
						toReturn = (rotationState == SurfaceOrientation.Rotation90)
							? ScreenOrientation.Landscape
							: ScreenOrientation.ReverseLandscape;
					}
					else
					{
						toReturn = (rotationState == SurfaceOrientation.Rotation90)
							? ScreenOrientation.Portrait
							: ScreenOrientation.ReversePortrait;
					}
				}
			}

			return toReturn;
		}
        public static int GetScreenHeight(Android.App.Activity context)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.R)
            {
                // On R and later the height comes from the current window's bounds; earlier
                // versions use Display.GetSize.
                return context.WindowManager.CurrentWindowMetrics.Bounds.Height();
            }

            var display = context.WindowManager.DefaultDisplay;
            var size = new Point();
            display.GetSize(size);
            return size.Y;
        }
	}
}
