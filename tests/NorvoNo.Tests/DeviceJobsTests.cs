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
			Assert.Contains("assigned you the task \"Call Clara about the renewal\"", screens[0]);
			Assert.Contains("notification: Mark not done", screens[1]);
		}

		[Fact]
		public void TheWidgetListsTheOpenTasks()
		{
			var screens = Programs.SignedIn("widget");

			Assert.Contains("row Call Clara about the renewal | High", screens[0]);
			Assert.Contains("row Send Bluepeak the invoice", screens[0]);
		}
	}
}
