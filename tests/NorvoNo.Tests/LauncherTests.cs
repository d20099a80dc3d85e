/*
 * Drives the launcher through sign-in, links and shortcuts, the hack panel and the calendar, and
 * reads each command's screen by its index. Launch's output split on the prompt keeps the starting
 * screen at index 0, so the Nth command's screen sits at index N.
 */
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

			// A wrong password goes in first, so index 4 shows the error before the right password
			// reaches the dashboard at index 7.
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

			// The same port and device folder are used again, so only the login stored by the
			// first run can open the authorized page without a sign-in.
			var again = Programs.Launch(port, device, "quit");
			Assert.StartsWith("== AuthPageRouter > AuthorizedMainPage", again);
			Assert.DoesNotContain("SigninPage", again);
		}

		[Fact]
		public void OnlyWhatTheAppClaimsReachesItAndAnAppItOpensCoversItUntilBack()
		{
			// A link the app does not claim and an unknown shortcut id both leave the dashboard in
			// place. Tapping the mail address then opens an insert intent, which covers the app
			// until back.
			var screens = Programs.SignedIn("open https://crm.unrelated.example/details/contact/2", "shortcut nosuchid", "tap menu",
				"tap AutomationId_NavigationDrawer_Settings", "tap alice-1@mailbox.example", "back");

			Assert.Contains("no app takes https://crm.unrelated.example/details/contact/2", screens[0]);
			Assert.Contains("no shortcut nosuchid", screens[1]);
			Assert.Contains("DashboardPage", screens[1]);
			Assert.Contains("opened: android.intent.action.INSERT", screens[4]);
			Assert.Contains("SettingsPage", screens[5]);
			Assert.DoesNotContain("(the activity finished)", screens[5]);
		}

		[Fact]
		public void TheHackPanelOpensTheRecordWhoseIdIsTyped()
		{
			var screens = Programs.SignedIn("tap menu", "tap Hack Panel", "tap Navigate to Details", "type Object Name contact", "type Object Id 2", "tap done");

			Assert.Contains("DetailsPage \"David Okafor\"", screens[5]);
		}

		[Fact]
		public void ASwipeOnTheCalendarShowsTheNextWeekAndATapOnItsTitleTheMonth()
		{
			var screens = Programs.SignedIn("tap menu", "tap Calendar", "swipe left", "swipe right", "tap title");
			// Finds the first line that starts with "Calendar " and splits the line that many
			// lines after it into day numbers. By default that is the line right below.
			string[] Week(string screen, int line = 1) => screen.Split('\n').SkipWhile(l => !l.StartsWith("Calendar ")).ElementAt(line).Split(' ', StringSplitOptions.RemoveEmptyEntries);

			// If today is the 10th, the week after a left swipe holds 17, and the right swipe
			// comes back to a week holding 10.
			Assert.Contains(DateTime.Today.AddDays(7).Day.ToString(), Week(screens[2]));
			Assert.Contains(DateTime.Today.Day.ToString(), Week(screens[3]));
			Assert.Equal(7, Week(screens[4], 4).Length); // a month shows four weeks or more
		}
	}
}
