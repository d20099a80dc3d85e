/*
 * Drives the launcher with scripted commands through Programs.SignedIn, which returns one screen
 * text per command, so screens[i] is the screen after command i. SignedInThenRead also returns the
 * server's JSON at the given path once the script ends. Commands such as "push", "notification
 * <button>", "offline" and "widget" stand for device events rather than taps.
 */
using System.Linq;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Jobs that the device starts (a push arriving, a notification's button, the home-screen widget, the
	/// microphone), followed through the launcher.</summary>
	public class DeviceJobsTests
	{
		[Fact]
		public void APushSyncsNotificationsWhoseTaskReminderCanMarkTheTaskDone()
		{
			// screens[0] is after the push, screens[1] after pressing the button on the
			// notification it raised.
			var screens = Programs.SignedIn("push silent=1", "notification Mark task done");

			Assert.Contains("notification: Alrivan CRM", screens[0]);
			Assert.Contains("[Mark task done]", screens[0]);
			Assert.Contains("New Task Call Clara about the renewal from Bruno Sales", screens[0]);
			Assert.Contains("notification: Task marked done.", screens[1]);
		}

		[Fact]
		public void ASnoozedReminderCanNoLongerMarkTheTaskDone()
		{
			var screens = Programs.SignedIn("push silent=1", "notification Snooze", "notification Mark task done");

			// Index 2 is after the third command, the press attempted once the reminder was
			// snoozed.
			Assert.Contains("no notification: Mark task done", screens[2]);
		}

		[Fact]
		public void AfterAReminderActionFailsOfflineTheNextReminderStillMarksItsTaskDone()
		{
			// The first press fails while offline. The script then sets the same task's reminder
			// to 2000-01-01 00:00 so it is due again, and pushes again. Index 15 is that second
			// push, index 16 the press that must complete TASK/1 on the server.
			var (screens, task) = Programs.SignedInThenRead("/Entities/TASK/1/Detail", "push silent=1", "offline", "notification Mark task done", "online",
				"tap menu", "tap Tasks", "tap Call Clara about the renewal", "tap AutomationId_Details_EditButton", "tap AutomationId_Edit_REMINDER_DATE_UTC",
				"type 2000-01-01", "tap OK", "tap 2nd AutomationId_Edit_REMINDER_DATE_UTC", "type 00:00", "tap OK", "tap AutomationId_NavigationBar_Done",
				"push silent=1", "notification Mark task done");

			Assert.Contains("task Call Clara about the renewal due", screens[15]);
			Assert.Contains("\"FIELD_ID\":\"STATUS\",\"FIELD_TYPE\":\"DROPDOWN\",\"STRING_VALUE\":\"COMPLETED\"", task);
		}

		[Fact]
		public void TheWidgetListsTheOpenTasks()
		{
			var widget = Programs.SignedIn("push silent=1", "notification Mark task done", "widget")[2].Split("\n==")[0]; // the rows, not the page behind

			Assert.Contains("row Call Clara about the renewal | High", widget);
			Assert.DoesNotContain("Prepare showroom quote", widget); // done from its reminder
			Assert.DoesNotContain("Send Bluepeak the invoice", widget); // Bruno's, done
			Assert.DoesNotContain("Book flights to Copenhagen", widget); // Bruno's
		}

		[Fact]
		public void EachVoiceNoteIsSavedWithItsOwnTitleAndFileOnItsOwnRecord()
		{
			// Two voice notes are made in a row, first on an organisation, then on a contact.
			// Index 9 is after the first note is saved, index 15 is the second note's fresh page,
			// and index 18 is after the second Save. The JSON read is the related notes of
			// CONTACT/2.
			var (screens, davidsNotes) = Programs.SignedInThenRead("/Entities/CONTACT/2/Related/NOTE/", "tap menu", "tap Organisations",
				"tap Nordwind Trading", "tap AutomationId_Details_Tab_Related", "tap add_black_24dp.svg", "tap Note with a voice recording", "tap RecordButton",
				"type Name this recording Nordwind call", "tap Save", "tap AutomationId_NavigationBar_Done",
				"tap menu", "tap Contacts", "tap David Okafor", "tap AutomationId_Details_Tab_Related", "tap add_black_24dp.svg", "tap Note with a voice recording",
				"tap RecordButton", "type Name this recording David call", "tap Save", "tap AutomationId_NavigationBar_Done");

			Assert.Contains("DetailsPage \"Recording on Nordwind call\"", screens[9]);
			Assert.Contains("Entry \"\" (Name this recording)", screens[15]); // not the last note's title
			Assert.Contains("Label \"00:00.000\"", screens[15]); // nor its recorded length
			Assert.Equal(new[] { "Label \"David call.3g2\"" }, screens[18].Split('\n').Where(l => l.Contains(".3g2"))); // not parts added to the last one's
			Assert.Contains("\"TITLE\":\"Recording on David call\"", davidsNotes);
			Assert.DoesNotContain("Nordwind", davidsNotes);
		}
	}
}
