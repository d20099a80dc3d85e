/*
 * Reads the device calendar through the Android calendar content provider. GetAccounts groups
 * synced calendars by account name. GetEvents first expands events into occurrences with the
 * Instances table, then loads the matching Events rows and keeps each event whose occurrence
 * overlaps the requested window. Device event ids pack the event id with the occurrence's start
 * and end ticks, so GetEventDetails can rebuild the occurrence and query that event again. Query
 * failures are reported as warnings, and the rows read up to that point are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Android.Runtime;
using NorvoNo.Calendar;
using NorvoNo.ViewModels;
using static Android.Provider.CalendarContract;

namespace NorvoNo.Shared.Droid
{
	public partial class CalendarProvider : CalendarProviderBase
	{
		Context context;

		public CalendarProvider(Context context)
		{
			this.context = context;
		}

		public override bool HasPermission()
		{
			var permissionCheck = AndroidX.Core.Content.ContextCompat.CheckSelfPermission(context, Manifest.Permission.ReadCalendar);
			return permissionCheck == Android.Content.PM.Permission.Granted;
		}

		public override List<DeviceCalendarAccount> GetAccounts()
		{
			var accounts = new List<DeviceCalendarAccount>();
			ICursor cursor = null;

			try
			{
				var getCalendarsUri = Calendars.ContentUri;
				var columns = new string[] { Calendars.InterfaceConsts.Id, Calendars.InterfaceConsts.CalendarDisplayName, Calendars.InterfaceConsts.AccountName };
				// Only calendars set to sync events are listed.
				var where = $"{Calendars.InterfaceConsts.SyncEvents} = 1";

				cursor = context.ContentResolver.Query(getCalendarsUri, columns, where, null, null);
				cursor.MoveToFirst();

				while(!cursor.IsAfterLast)
				{
					var id = GetColumnValueString(cursor, Calendars.InterfaceConsts.Id);
					var name = GetColumnValueString(cursor, Calendars.InterfaceConsts.CalendarDisplayName);
					var accountName = GetColumnValueString(cursor, Calendars.InterfaceConsts.AccountName);
					
					// Rows missing an id, display name or account name are skipped.
					if(!string.IsNullOrEmpty(id) && 
					   !string.IsNullOrEmpty(name) && 
					   !string.IsNullOrEmpty(accountName))
					{
						var account = accounts.FirstOrDefault(x => x.Id == accountName);

						if(account == null)
						{
							account = new DeviceCalendarAccount
							{
								Id = accountName,
								Name = accountName,
								Calendars = new List<NorvoNo.Calendar.DeviceCalendar>()
							};
							
							accounts.Add(account);
						}

						// A calendar named like its account is stored with an empty name. That
						// name sorts first below and is then given the localized personal-calendar
						// label.
						account.Calendars.Add(new DeviceCalendar 
						{ 
							Id = id, 
							Name = name == account.Name ? string.Empty : name
						});
					}

					cursor.MoveToNext();
				}

				accounts = accounts.OrderBy(x => x.Name).ToList();
				accounts.ForEach(account =>
				{
					account.Calendars = account.Calendars.OrderBy(calendar => calendar.Name).ToList();
					// Only the first empty-named calendar in each account is relabeled.
					var defaultCalendar = account.Calendars.FirstOrDefault(calendar => string.IsNullOrEmpty(calendar.Name));
					if(defaultCalendar != null)
					{
						defaultCalendar.Name = ResourceName.PersonalCalendar.ToLocalized();
					}
				});
			}
			catch(Exception ex)
			{
				AlrivanServices.CrashReporter.ReportWarning(ex);
			}
			finally
			{
				if(cursor != null)
					cursor.Close();
			}

			return accounts;
		}

		public override List<CalendarEntryViewModel> GetEvents(DateTime startDate, DateTime endDate, List<String> calendarIds = null)
		{
			var eventStartMs = GetDateTimeMS(startDate);
			var eventEndMs = GetDateTimeMS(endDate);

			var allDayDateStart = GetDateTimeMS(ToUniversalAllDay(startDate).ToLocalTime());
			// The all-day window starts at the UTC midnight of startDate's calendar day, expressed
			// in local time, and spans 86,399,000 ms, one second short of a day. The instance
			// query takes the earlier of the two starts and the later of the two ends, so all-day
			// occurrences on UTC midnights fall inside it even when the timed window starts later
			// in the day.
			var allDayDateEnd = allDayDateStart + (long)TimeSpan.FromHours(24).Add(TimeSpan.FromSeconds(-1)).TotalMilliseconds;

			var instances = GetEventInstancesWithQuery(Math.Min(eventStartMs, allDayDateStart), Math.Max(eventEndMs, allDayDateEnd));
			if(!instances.Any())
				return new List<CalendarEntryViewModel>();

			return GetEventsForInstances(instances, startDate, endDate, calendarIds);
		}

		List<CalendarEntryViewModel> GetEventsForInstances(List<EventInstance> eventInstances, DateTime? startDate, DateTime? endDate, List<String> calendarIds = null)
		{
			// Event ids are integers joined straight into the IN list, while each calendar id goes
			// through its own ? placeholder; deleted rows are excluded.
			var where = "deleted = 0 AND " +
				"_id IN (" + string.Join(",", eventInstances.Select(x => x.EventId)) + ") ";
			string[] whereArgs = null;
			if(calendarIds != null && calendarIds.Count > 0)
			{
				where += "AND " + Events.InterfaceConsts.CalendarId + " IN (" + string.Join(",", calendarIds.Select(x => "?")) + ")";
				whereArgs = calendarIds.ToArray();
			}
			return GetEventsWithQuery(where, whereArgs, startDate, endDate, eventInstances);
		}

		List<EventInstance> GetEventInstancesWithQuery(long start, long end)
		{
			var result = new List<EventInstance>();
			var columns = new string[] { Instances.InterfaceConsts.EventId, Instances.InterfaceConsts.Begin, Instances.InterfaceConsts.End };
			ICursor cursor = null;

			try
			{
				// Instances.Query expands recurring events, returning one row per occurrence
				// between the start and end milliseconds.
				cursor = Instances.Query(context.ContentResolver, columns, start, end);
				cursor.MoveToFirst();

				while(!cursor.IsAfterLast)
				{
					var instance = new EventInstance();
					instance.EventId = GetColumnValueInt(cursor, Instances.InterfaceConsts.EventId);

					var begin = GetColumnValueDateTime(cursor, Instances.InterfaceConsts.Begin);
					var finish = GetColumnValueDateTime(cursor, Instances.InterfaceConsts.End);
					// Occurrences with a missing or zero begin or end are dropped.
					if(begin.HasValue && finish.HasValue)
					{
						instance.StartDateUTC = begin.Value;
						instance.EndDateUTC = finish.Value;
						
						result.Add(instance);
					}

					cursor.MoveToNext();
				}
			}
			catch (Exception ex)
			{
				AlrivanServices.CrashReporter.ReportWarning(ex);
			}
			finally
			{
				if(cursor != null)
					cursor.Close();
			}

			return result;
		}

		List<CalendarEntryViewModel> GetEventsWithQuery(string query, string[] queryArgs, DateTime? startDate, DateTime? endDate, List<EventInstance> eventInstances)
		{
			var result = new List<CalendarEntryViewModel>();
			var uri = Events.ContentUri;
			var columns = new string[] { Events.InterfaceConsts.Id, Events.InterfaceConsts.Title, Events.InterfaceConsts.AllDay, Events.InterfaceConsts.AccountName, Events.InterfaceConsts.CalendarId, Events.InterfaceConsts.Description, Events.InterfaceConsts.EventLocation };
			ICursor cursor = null;

			DateTime? startDateUniversal = startDate?.ToUniversalTime();
			DateTime? endDateUniversal = endDate?.ToUniversalTime();
			DateTime? startDateAllDayUniversal = startDate.HasValue ? ToUniversalAllDay(startDate.Value) : null;
			// All-day bounds run from the UTC midnight of the start date to the UTC midnight after
			// the end date's day.
			DateTime? endDateAllDayUniversal = endDate.HasValue ? ToUniversalAllDay(endDate.Value).AddDays(1) : null;

			try
			{
				cursor = context.ContentResolver.Query(uri, columns, query, queryArgs, "dtstart ASC");
				cursor.MoveToFirst();

				while(!cursor.IsAfterLast)
				{
					var entry = new CalendarEntryViewModel();
					entry.Kind = CalendarEntryKind.Event;

					int eventId = GetColumnValueInt(cursor, Events.InterfaceConsts.Id);
					var instances = eventInstances.Where(x => x.EventId == eventId).ToList();

					// Events rows with no fetched occurrence are skipped.
					if(instances.Count != 0)
					{
						entry.DeviceCalendarId = GetColumnValueString(cursor, Events.InterfaceConsts.CalendarId);
						entry.DeviceCalendarAccountName = GetColumnValueString(cursor, Events.InterfaceConsts.AccountName);
						entry.Title = GetColumnValueString(cursor, Events.InterfaceConsts.Title);
						entry.IsAllDay = GetColumnValueInt(cursor, Events.InterfaceConsts.AllDay) == 1;
						entry.Location = GetColumnValueString(cursor, Events.InterfaceConsts.EventLocation);
						entry.Details = GetColumnValueString(cursor, Events.InterfaceConsts.Description);

						bool wasFound = false;
						// Each pass overwrites the entry's id and times with the current
						// occurrence. With both bounds set, the loop stops at the first
						// overlapping occurrence, so each event row yields one entry holding its
						// first match in list order. With no bounds, the loop runs to the end and
						// the entry keeps the last occurrence.
						foreach(var instance in instances)
						{
							entry.DeviceEventId = FormatEventId(instance);
							entry.StartDateUTC = instance.StartDateUTC;
							entry.EndDateUTC = instance.EndDateUTC;

							if(startDateUniversal.HasValue && endDateUniversal.HasValue)
							{
								if(entry.IsAllDay)
								{
									// These comparisons exclude the bounds. An all-day event on
									// the previous day ends exactly at the start date's UTC
									// midnight and is skipped, while one running from that
									// midnight to the next is kept.
									if(entry.EndDateUTC <= startDateAllDayUniversal)
										continue;
									if(entry.StartDateUTC >= endDateAllDayUniversal)
										continue;
								}
								else
								{
									// Timed events that touch a bound, such as one ending exactly
									// at the window start, still count.
									if(entry.EndDateUTC < startDateUniversal || entry.StartDateUTC > endDateUniversal)
										continue;
								}

								wasFound = true;
								break;
							}

							wasFound = true;
						}

						if(wasFound)
							result.Add(entry);
					}

					cursor.MoveToNext();
				}
			}
			catch(Exception ex)
			{
				AlrivanServices.CrashReporter.ReportWarning(ex);
			}
			finally
			{
				if(cursor != null)
					cursor.Close();
			}

			return result;
		}

		public class EventInstance
		{
			public int EventId { get; set; }
			public DateTime StartDateUTC { get; set; }
			public DateTime EndDateUTC { get; set; }

			public Android.Net.Uri ContentUri { get { return ContentUris.WithAppendedId(Events.ContentUri, EventId); } }
			public long StartDateMs { get { return GetDateTimeMS(StartDateUTC); } }
			public long EndDateMs { get { return GetDateTimeMS(EndDateUTC); } }

			public override string ToString()
			{
				return $"[EventInstance: EventId={EventId}, StartDateUTC={StartDateUTC}, EndDateUTC={EndDateUTC}]";
			}
		}

		/// <summary>
		/// Returns null when the id cannot be parsed.
		/// </summary>
		public static EventInstance GetEventInstance(string deviceEventId)
		{
			EventInstance instance;
			if(TryGetEventInstance(deviceEventId, out instance))
				return instance;
			return null;
		}

		/// <summary>
		/// Keeps only the calendar date and labels it midnight UTC, with no time-zone conversion.
		/// </summary>
		static DateTime ToUniversalAllDay(DateTime localDate)
		{
			return new DateTime(localDate.Year, localDate.Month, localDate.Day, 0, 0, 0, DateTimeKind.Utc);
		}

		/// <summary>
		/// Builds ids such as "42.&lt;start ticks&gt;.&lt;end ticks&gt;", which TryGetEventInstance
		/// splits back apart.
		/// </summary>
		static string FormatEventId(EventInstance instance)
		{
			return string.Format("{0}.{1}.{2}", instance.EventId, instance.StartDateUTC.Ticks, instance.EndDateUTC.Ticks);
		}

		static bool TryGetEventInstance(string deviceEventId, out EventInstance instance)
		{
			instance = null;
			if(string.IsNullOrEmpty(deviceEventId))
				return false;

			var components = deviceEventId.Split('.');
			// Exactly three dot-separated parts are required, and any part that fails to parse
			// rejects the whole id.
			if(components.Length != 3)
				return false;

			int eventId;
			long start;
			long end;
			if(!int.TryParse(components[0], out eventId)
			   || !long.TryParse(components[1], out start)
			   || !long.TryParse(components[2], out end))
			   return false;

			// Ticks are read back as UTC, matching the UTC times FormatEventId stored.
			instance = new EventInstance
			{
				EventId = eventId,
				StartDateUTC = new DateTime(start, DateTimeKind.Utc),
				EndDateUTC = new DateTime(end, DateTimeKind.Utc)
			};
			return true;
		}

		public override DeviceEvent GetEventDetails(string eventId)
		{
			EventInstance instance;
			if(!TryGetEventInstance(eventId, out instance))
				return null;

			// With one parsed occurrence and no dates, window filtering is skipped. The entry then
			// carries the times parsed from the id, provided the Events row still exists and is
			// not deleted.
			var events = GetEventsForInstances(new List<EventInstance> { instance }, null, null);
			if(events.Count == 0)
				return null;

			var ev = events[0];

			// All-day dates keep their calendar day as local midnight, and the end steps back one
			// day. So an event stored from one UTC midnight to the next reports the same start and
			// end day.
			return new DeviceEvent 
			{ 
				DeviceEventId = eventId,
				Title = ev.Title,
				IsAllDay = ev.IsAllDay,
				StartDateLocal = ev.IsAllDay ? ToLocalAllDay(ev.StartDateUTC) : ev.StartDateUTC.ToLocalTime(),
				EndDateLocal = ev.IsAllDay ? ToLocalAllDay(ev.EndDateUTC).AddDays(-1) : ev.EndDateUTC.ToLocalTime(),
				Location = ev.Location,
				Details = ev.Details,
				DeviceEventAccountName = ev.DeviceCalendarAccountName
			};
		}

		/// <summary>
		/// Relabels the UTC calendar date as local midnight without shifting the clock.
		/// </summary>
		DateTime ToLocalAllDay(DateTime dateUTC)
		{
			return new DateTime(dateUTC.Year, dateUTC.Month, dateUTC.Day, 0, 0, 0, DateTimeKind.Local);
		}

		static readonly DateTime EpochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		/// <summary>
		/// ToUniversalTime treats Unspecified values as local time before the epoch offset is
		/// taken.
		/// </summary>
		public static long GetDateTimeMS(DateTime date)
		{
			return (long)(date.ToUniversalTime() - EpochStart).TotalMilliseconds;
		}

		public static DateTime GetDateTime(long ms)
		{
			// Unix epoch milliseconds back to a UTC time.
			return EpochStart.AddMilliseconds(ms);
		}

		string GetColumnValueString(ICursor cursor, string columnName)
		{
			// GetColumnIndex gives -1 for a column not in the projection, which maps to null here
			// and to 0 in the numeric helpers.
			var index = cursor.GetColumnIndex(columnName);
			if(index == -1)
				return null;
			return cursor.GetString(index);
		}

		DateTime? GetColumnValueDateTime(ICursor cursor, string columnName)
		{
			var milliseconds = GetColumnValueLong(cursor, columnName);
			// Zero, which is also returned for missing columns, is treated as no value, so a time
			// exactly at the epoch reads as null too.
			return milliseconds == 0 ? null : (DateTime?)GetDateTime(milliseconds);
		}

		long GetColumnValueLong(ICursor cursor, string columnName)
		{
			var index = cursor.GetColumnIndex(columnName);
			if(index == -1)
				return 0;
			return cursor.GetLong(index);
		}

		int GetColumnValueInt(ICursor cursor, string columnName)
		{
			var index = cursor.GetColumnIndex(columnName);
			if(index == -1)
				return 0;
			return cursor.GetInt(index);
		}
	}
}
