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
	}
}
