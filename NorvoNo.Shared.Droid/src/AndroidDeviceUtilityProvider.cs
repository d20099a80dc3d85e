/*
 * Gives the default time zone's long name in the default locale, in daylight form if the zone
 * observes it.
 */
using Java.Util;

namespace NorvoNo.Shared.Droid
{
	public class AndroidDeviceUtilityProvider : DeviceUtilityProvider
	{
		public override string TimeZoneName
		{
			get
			{
				return TimeZone.Default.GetDisplayName(TimeZone.Default.UseDaylightTime(), TimeZoneStyle.Long, Locale.Default);
			}
		}
	}
}
