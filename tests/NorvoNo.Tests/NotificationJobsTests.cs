/*
 * Checks that pushed notifications open their record when touched, and that "mark all as read" is
 * applied on the server.
 */
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Notifications from the CRM, synced by a push and touched on the device, followed through the launcher.</summary>
	public class NotificationJobsTests
	{
		[Fact]
		public void TouchingATaskAssignmentOpensTheTask()
		{
			// "push silent=1" syncs the notifications, and the second command touches the one
			// matching that text.
			var screens = Programs.SignedIn("push silent=1", "notification New Task Call Clara");

			Assert.Contains("DetailsPage \"Call Clara about the renewal\"", screens[1]);
			Assert.Contains("Label #AutomationId_Details_Header_ObjectName \"Task\"", screens[1]);
		}

		[Fact]
		public void MarkAllWithYesMarksEveryNotificationReadOnTheServer()
		{
			// After the commands, /PushNotifications is read back as JSON to see the server's read
			// flags.
			var (screens, notifications) = Programs.SignedInThenRead("/PushNotifications", "push silent=1", "tap menu",
				"tap AutomationId_NavigationElement_NotificationsIcon", "tap mark_all.png", "tap Yes");

			Assert.Contains("[dialog] \"Mark all as read\"", screens[3]);
			Assert.Contains("button \"Yes\"", screens[3]);
			Assert.Contains("\"IS_READ\":true", notifications);
			// If even one notification were still unread, the JSON would contain a false flag.
			Assert.DoesNotContain("\"IS_READ\":false", notifications);
		}
	}
}
