using System;

namespace NorvoNo
{
	/// <summary>
	/// This is a class that lives and exposes functions that are helpful for us in creating
	/// the output that we need.
	/// </summary>
	public class DeviceUtilityProvider
	{
		public String GetTimeZoneFullName(String name)
		{
			var offset = (Int32)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMilliseconds;
			return this.GetTimeZoneFullName(offset, name);
		}

		public String GetTimeZoneFullName()
		{
			return this.GetTimeZoneFullName(this.TimeZoneName);
		}

		public virtual String TimeZoneName {
			get {
				return TimeZoneInfo.Local.DisplayName;
			}
		}

		public String GetTimeZoneFullName(Int32 offset, String name)
		{
			// Offset is in milliseconds; e.g. -16200000 ms gives -270 minutes, shown as sign '-'
			// and "4:30", while 3600000 gives "+" and "1".
			Int32 totalMinutes = offset / 60000;
			var sign = totalMinutes < 0 ? '-' : '+';
			totalMinutes = Math.Abs(totalMinutes);
			var hours = totalMinutes / 60;
			totalMinutes %= 60;
			String minutes = "";
			if (totalMinutes == 0)
				minutes = hours.ToString();
			else minutes = String.Format("{0}:{1}", hours, totalMinutes);
			return String.Format(ResourceName.FullTimeZoneName.ToLocalized(), name, sign, minutes);
		}
	}
}
