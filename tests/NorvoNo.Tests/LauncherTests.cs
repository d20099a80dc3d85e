using System;
using System.Linq;
using Xunit;

namespace NorvoNo.Tests
{
	public class LauncherTests
	{
		[Fact]
		public void SignInReachesTheDashboardAndTheSavedLoginOpensItAgain()
		{
			var port = Programs.FreePort();
			var device = Programs.NewFolder();

			var screens = Programs.Launch(port, device,
				"tap Login",
				"type AutomationId_Signin_Email alice@example.com",
				"type AutomationId_Signin_Password wrong",
				"tap AutomationId_Signin_LoginButton",
				"type AutomationId_Signin_Password alice-pass",
				"tap AutomationId_Signin_LoginButton",
				"tap NotNow",
				"tap menu",
				"quit").Split("\n> ");

			Assert.StartsWith("== WelcomePage", screens[0]);
			Assert.Contains("SigninPage", screens[1]);
			Assert.Contains("#AutomationId_Signin_ErrorText", screens[4]);
			Assert.Contains("DashboardPage", screens[7]);
			Assert.Contains("NavigationDrawerPage", screens[8]);
			Assert.Contains("row \"Contacts\"", screens[8]);
			Assert.Contains("alice@example.com", screens[8]);

			var again = Programs.Launch(port, device, "quit");
			Assert.StartsWith("== AuthPageRouter > AuthorizedMainPage", again);
			Assert.DoesNotContain("SigninPage", again);
		}
	}
}
