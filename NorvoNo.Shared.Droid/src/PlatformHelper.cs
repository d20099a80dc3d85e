/*
 * Classifies the device from the screen-size bits of the configuration. Large and extra-large
 * screens count as Tablet, and smaller screens as Phone.
 */
using Android.Content.Res;

namespace NorvoNo.Shared.Droid
{
    public class PlatformHelper
    {
        public static bool IsLargeFormat
        {
            get
            {
                // The mask keeps only the size bits. Their values rise from small to extra large,
                // so >= SizeLarge matches large and extra large.
                return (Android.App.Application.Context.Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask) >= ScreenLayout.SizeLarge;
            }
        }

        public static string PlatformDescription
        {
            get
            {
                return IsLargeFormat ? "Tablet" : "Phone";
            }
        }
    }
}
