/*
 * Merges device calendar events into a list of app events and links each device event that was
 * already imported instead of adding it again.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoNo.ViewModels;

namespace NorvoNo
{
	public static class CalendarEntryViewModelExtensions
	{
		/// <summary>
		/// Appends deviceEvent to alrivanEvents if relatedDevice is not specified in existing events and id is not set.
		/// </summary>
		public static void AppendDeviceEvents(this List<CalendarEntryViewModel> alrivanEvents, IEnumerable<CalendarEntryViewModel> deviceEvents, int currentUserId)
		{
			foreach (var deviceEvent in deviceEvents)
			{
				// A match must be a non-device event owned by the current user, either unlinked or
				// already linked to this device event, with the same ToString() text. Each device
				// event scans the whole list.
				var alreadyImported = alrivanEvents.FirstOrDefault(x => {
            			return x.IsDeviceEvent == false
            				&& x.OwnerUserId.HasValue
            				&& x.OwnerUserId.Value == currentUserId
            				&& (x.RelatedDeviceEventId == null || x.RelatedDeviceEventId == deviceEvent.DeviceEventId)
            				&& x.ToString() == deviceEvent.ToString();
            		});
				if (alreadyImported == null)
				{
					alrivanEvents.Add(deviceEvent);
				}
				else
				{
					// Linking a match keeps the device event out of the list; the next merge then
					// matches the same entry through its RelatedDeviceEventId.
					alreadyImported.RelatedDeviceEventId = deviceEvent.DeviceEventId;
				}
			}
		}
	}
}
