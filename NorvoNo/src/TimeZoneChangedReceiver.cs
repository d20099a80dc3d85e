/*
 * Clears cached culture data, including time zone information, before running the registered
 * callbacks, so they see current settings.
 */
using System.Globalization;

namespace NorvoNo
{
	public class TimeZoneChangedReceiver : CoreReceiver<TimeZoneChangedReceiver, object>
	{
		public static new void OnReceive()
		{
			ResetTimeZoneCache();
			CoreReceiver<TimeZoneChangedReceiver, object>.OnReceive();
		}

		static void ResetTimeZoneCache()
		{
			CultureInfo.CurrentCulture.ClearCachedData();
		}
	}
}
