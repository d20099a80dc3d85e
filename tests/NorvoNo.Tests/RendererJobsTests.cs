/*
 * Drives the app with scripted commands and checks the screen text each command returns, for the
 * edit form's date dialog, all-day events, a required pick field, and the calendar's day list and
 * search. Programs.SignedIn returns one screen per command, so screens[n] is the screen after the
 * n-th command, counting from zero. Several tests work out their dates from the clock, so the day
 * they expect depends on when they run.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Jobs that rest on the app's renderers (date fields, the calendar), followed through the launcher.</summary>
	public class RendererJobsTests
	{
		[Fact]
		public void ANewEventSavesTheStartDateChosenInTheDateDialog()
		{
			var screens = Programs.SignedIn("tap menu", "tap Events", "tap AutomationId_MainAddNewButton", "type AutomationId_Edit_TITLE Board lunch",
				"tap AutomationId_Edit_START_DATE_UTC", "type 2027-03-05", "tap OK", "tap AutomationId_NavigationBar_Done", "screen");

			// screens[5] is taken after the date is typed and before OK, while the dialog still
			// shows it.
			Assert.Contains("[dialog] date \"2027-03-05\"", screens[5]);
			Assert.Contains("DetailsPage \"Board lunch\"", screens[8]);
			// The saved event's details show the chosen day in a different format from the one
			// typed.
			Assert.Contains("03/05/2027", screens[8]);
		}

		[Fact]
		public void AnAllDayEventShowsTheSameEndDateEachTimeItsDetailsAreShown()
		{
			// "tap unchecked" ticks the form's only box here, making the event all day before both
			// dates are picked.
			var screens = Programs.SignedIn("tap menu", "tap Events", "tap AutomationId_MainAddNewButton", "type AutomationId_Edit_TITLE Trade fair", "tap unchecked",
				"tap AutomationId_Edit_START_DATE_UTC", "type 2027-03-05", "tap OK", "tap AutomationId_Edit_END_DATE_UTC", "type 2027-03-07", "tap OK",
				"tap AutomationId_NavigationBar_Done", "tap AutomationId_Details_Tab_Related", "tap AutomationId_Details_Tab_Details");

			// Takes the Ends label and its value line from the first details screen after Done, so
			// that exact text can be sought after the tabs are switched away and back.
			var ends = Regex.Match(screens[11], "\"Ends\"\nLabel #AutomationId_TextElement_Value \".*\"").Value;
			Assert.Contains("(All day)", ends);
			// screens[13] follows the return from the Related tab; the whole end line must match,
			// not just still say all day.
			Assert.Contains(ends, screens[13]);
		}

		[Fact]
		public void AnOpportunityStateLeftEmptyShowsItsRequiredMessage()
		{
			var screens = Programs.SignedIn("tap menu", "tap Opportunities", "tap Cedar Works showroom", "tap Open", "tap AutomationId_NavigationBar_Done");

			// Done with no state chosen leaves the form, and the State picker shows None with its
			// error on the line right below it.
			Assert.Contains("Pick \"None\" (State)\nError \"State is required\"", screens[4]);
		}

		[Fact]
		public void TheCalendarListsTheEventsOfTheDayTappedInIt()
		{
			// On a Wednesday this gives Tuesday; only on a Sunday does it look ahead, to Monday.
			var other = DateTime.Today.AddDays(DateTime.Today.DayOfWeek == DayOfWeek.Sunday ? 1 : -1); // a day of the same week
			// The start dialog is accepted as it opens, so the event starts today; "tap " +
			// other.Day taps that day's number in the calendar.
			var screens = Programs.SignedIn("tap menu", "tap Events", "tap AutomationId_MainAddNewButton", "type AutomationId_Edit_TITLE Stand-up", "tap unchecked",
				"tap AutomationId_Edit_START_DATE_UTC", "tap OK", "tap AutomationId_NavigationBar_Done", "tap menu", "tap Calendar", "screen",
				"tap " + other.Day, "screen");

			Assert.Contains("(Starts)\nLabel \"Ends\"", screens[6]); // all day: no time to pick
			Assert.Contains("Calendar \"" + DateTime.Today.ToString("yyyy-MM-dd") + "\"", screens[10]);
			Assert.Contains("All day | Stand-up", screens[10]);
			// Tapping another day replaces the list, so today's event must be gone from it.
			Assert.Contains("Calendar \"" + other.ToString("yyyy-MM-dd") + "\"", screens[12]);
			Assert.DoesNotContain("Stand-up", screens[12]);
		}

		[Fact]
		public void EndingASearchOnTheCalendarShowsTheDayWithoutTheResults()
		{
			var screens = Programs.SignedIn("tap menu", "tap Calendar", "tap search", "type search review", "back");

			// screens[3] follows the typed query, where the search finds an event by a word of its
			// title.
			Assert.Contains("Quarterly review with Nordwind", screens[3]);
			Assert.Contains("Calendar \"" + DateTime.Today.ToString("yyyy-MM-dd") + "\"", screens[4]);
			Assert.DoesNotContain("Quarterly review with Nordwind", screens[4]); // three days ahead, not on today's list
		}

		[Fact]
		public void ATaskAddedFromTheCalendarOnADayIsListedOnTheDayItStarts()
		{
			while (DateTime.Now.Minute == 59 && DateTime.Now.Hour is 22 or 23) // the task is added within the minute, so its day doesn't turn meanwhile
				Thread.Sleep(1000);
			var now = DateTime.Now;
			// On a Tuesday the day is Wednesday; on a Friday or Saturday it is two days earlier,
			// so the day after it stays in the week too.
			var day = now.Date.AddDays(now.DayOfWeek >= DayOfWeek.Friday ? -2 : 1); // another day of the same week, as is the day after it
			// At 14:20 the ceiling is 15 hours, giving 15:00 on that day, and .Date keeps just the
			// day; at 23:20 it is 24 hours, which lands on the next day.
			var start = day.AddHours(Math.Ceiling((now - now.Date).TotalHours)).Date; // the next whole hour on that day: from 23:00, the day after
			// No date is typed on the task form, so it starts at the next whole hour of the tapped
			// day; going back and tapping start.Day shows the day it landed on.
			var screens = Programs.SignedIn("tap menu", "tap Calendar", "tap " + day.Day, "tap Add new Task", "type AutomationId_Edit_TITLE Call the depot",
				"tap AutomationId_NavigationBar_Done", "back", "tap " + start.Day);

			Assert.Contains("Calendar \"" + start.ToString("yyyy-MM-dd") + "\"", screens[7]);
			// start.ToString("d") is the current culture's short date, matched against the list
			// row's text.
			Assert.Contains("| Call the depot | Task starts " + start.ToString("d"), screens[7]);
		}
	}
}
