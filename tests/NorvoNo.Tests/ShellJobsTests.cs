using System.Linq;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Session jobs that reach the app from outside: the external sign-in's return link, the app's shortcuts, and
	/// logout, followed through the launcher.</summary>
	public class ShellJobsTests
	{
		[Fact]
		public void TheAuthLinkSignsInAShortcutOpensSearchAndLogoutReturnsToSignIn()
		{
			var screens = Programs.Launch(Programs.FreePort(), Programs.NewFolder(), "tap Login",
				"tap Login google apps login button title",
				"open alrivancrm://authcomplete USER_API_GUID=6f1c2a7e-3b1d-4c55-9e0a-1a2b3c4d5e02 USER_ID=2 INSTANCE_ID=1",
				"tap NotNow", "shortcut search", "tap menu", "tap AutomationId_NavigationDrawer_Settings",
				"tap AutomationId_Settings_LogOut", "quit").Split("\n> ");

			Assert.Contains("opened: ", screens[2]);
			Assert.Contains("externalauth/authenticategoogleapps", screens[2]);
			Assert.Contains("== WhatsNewPage", screens[3]);
			Assert.Contains("DashboardPage", screens[4]);
			Assert.Contains("GlobalSearchPage", screens[5]);
			Assert.Contains("bruno@example.com", screens[6]);
			Assert.Contains("SigninPage", screens.Last());
		}
	}
}
