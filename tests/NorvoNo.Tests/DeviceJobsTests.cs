using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Jobs that the device starts (a push arriving, a notification's button, the home-screen widget), followed
	/// through the launcher.</summary>
	public class DeviceJobsTests
	{
		[Fact]
		public void APushSyncsNotificationsWhoseTaskReminderCanMarkTheTaskDone()
		{
			var screens = Programs.SignedIn("push silent=1", "notification Mark task done");

			Assert.Contains("notification: Notification reminder", screens[0]);
			Assert.Contains("[Mark task done]", screens[0]);
			Assert.Contains("New Task Call Clara about the renewal from Bruno Sales", screens[0]);
			Assert.Contains("notification: Mark not done", screens[1]);
		}

		[Fact]
		public void ASnoozedReminderCanNoLongerMarkTheTaskDone()
		{
			var screens = Programs.SignedIn("push silent=1", "notification Snooze", "notification Mark task done");

			Assert.Contains("no notification: Mark task done", screens[2]);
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
	}
}
