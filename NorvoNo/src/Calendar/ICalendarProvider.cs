/*
 * Device calendar access: a permission check, account listing, events within a date range, and
 * single-event details by identifier.
 */
using System;
using System.Collections.Generic;
using NorvoNo.ViewModels;

namespace NorvoNo.Calendar
{
	public interface ICalendarProvider
	{
		bool HasPermission();

		List<DeviceCalendarAccount> GetAccounts();

		List<CalendarEntryViewModel> GetEvents(DateTime startDate, DateTime endDate, List<string> calendarIds = null);

		DeviceEvent GetEventDetails(string eventId);
	}
}
