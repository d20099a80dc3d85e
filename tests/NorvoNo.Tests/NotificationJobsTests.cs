using System.Linq;
using System.Net.Http.Headers;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Notifications from the CRM, synced by a push and touched on the device, followed through the launcher.</summary>
	public class NotificationJobsTests
	{
		[Fact]
		public void TouchingATaskAssignmentOpensTheTask()
		{
			var screens = Programs.SignedIn("push silent=1", "notification New Task Call Clara");

			Assert.Contains("DetailsPage \"Call Clara about the renewal\"", screens[1]);
			Assert.Contains("Label #AutomationId_Details_Header_ObjectName \"Task\"", screens[1]);
		}

		[Fact]
		public void MarkAllWithYesMarksEveryNotificationReadOnTheServer()
		{
			var port = Programs.FreePort();
			string[] screens;
			string notifications;
			using (var server = Programs.Server(port))
			{
				screens = Programs.Launch(port, Programs.NewFolder(), Programs.SignIn().Concat(new[] { "push silent=1", "tap menu",
					"tap AutomationId_NavigationElement_NotificationsIcon", "tap mark_all.png", "tap Yes", "quit" }).ToArray()).Split("\n> ");
				using (var http = Programs.AsAlice(port))
				{
					http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
					notifications = http.GetStringAsync("/PushNotifications").Result;
				}
				server.Kill(true);
				server.WaitForExit();
			}

			Assert.Contains("[dialog] \"Mark all\"", screens[9]);
			Assert.Contains("button \"Yes\"", screens[9]);
			Assert.Contains("\"IS_READ\":true", notifications);
			Assert.DoesNotContain("\"IS_READ\":false", notifications);
		}
	}
}
