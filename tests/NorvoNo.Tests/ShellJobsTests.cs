/*
 * Reaches the app from outside through links, a shortcut, a record's web address, a call and its
 * return, shared contact cards, logout and a restart. Most tests go through Programs.SignedIn;
 * those that start signed out or restart call Programs.Launch themselves and split its output on
 * the prompt marker to index each command's screen. SignedInPaid starts a server of its own, moves
 * the test account to a paid plan through the server's HTTP API before launching, and stops the
 * server afterwards even on failure. The restart test runs two launches against one server and one
 * device folder, so settings saved by the first are read by the second.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Session jobs that reach the app from outside: the external sign-in's return link, the app's shortcuts, a
	/// record's link, the return from the dialer, logout and a restart, followed through the launcher.</summary>
	public class ShellJobsTests
	{
		[Fact]
		public void TheAuthLinkSignsInAShortcutOpensSearchAndLogoutReturnsToSignIn()
		{
			// The first piece of the split is the startup screen, so screens[n] follows the n-th
			// command counting from one; the open command passes the return link's query values as
			// space-separated pairs.
			var screens = Programs.Launch(Programs.FreePort(), Programs.NewFolder(), "tap Login",
				"tap Log in with Google",
				"open alrivancrm://authcomplete/ USER_API_GUID=6f1c2a7e-3b1d-4c55-9e0a-1a2b3c4d5e02 USER_ID=2 INSTANCE_ID=1",
				"tap NotNow", "shortcut search", "tap menu", "tap AutomationId_NavigationDrawer_Settings",
				"tap AutomationId_Settings_LogOut", "quit").Split("\n> ");

			// The external sign-in button hands an address to the outside rather than opening a
			// page, so the screen records what was opened.
			Assert.Contains("opened: ", screens[2]);
			Assert.Contains("externalauth/authenticategoogleapps", screens[2]);
			Assert.Contains("== WhatsNewPage", screens[3]);
			Assert.Contains("DashboardPage", screens[4]);
			Assert.Contains("GlobalSearchPage", screens[5]);
			Assert.Contains("bruno@example.com", screens[6]);
			Assert.Contains("SigninPage", screens.Last());
		}

		[Fact]
		public void TheAuthLinkKeepsTheAppOnItsServerWhenItsPodHostIsOutsideTheApiDomain()
		{
			// Only the return link is opened, with a pod host outside the API domain; reaching the
			// what's-new page shows sign-in still finished.
			var screens = Programs.Launch(Programs.FreePort(), Programs.NewFolder(), "tap Login",
				"open alrivancrm://authcomplete/ USER_API_GUID=6f1c2a7e-3b1d-4c55-9e0a-1a2b3c4d5e02 USER_ID=2 INSTANCE_ID=1 POD_HOST=pod7.elsewhere.example.net",
				"quit").Split("\n> ");

			Assert.Contains("== WhatsNewPage", screens[2]);
		}

		[Fact]
		public void TheOffice365FailureLinkShowsTheSignInErrorWithItsProvider()
		{
			var screens = Programs.Launch(Programs.FreePort(), Programs.NewFolder(), "tap Login",
				"open alrivancrm://loginoffice365failed/ Status=Failed Data=Denied AuthProvider=Office365", "quit").Split("\n> ");

			Assert.Contains("== ExternalAuthErrorPage", screens[2]);
			// The error page names the provider passed in the link, in the label of its sign-in
			// button.
			Assert.Contains("Log in with Office 365", screens[2]);
		}

		[Fact]
		public void ARecordsLinkOpenedInAnotherAppOpensThatRecordsDetails()
		{
			// With a single command, screens[0] is the details page opened straight from the
			// record's web address.
			var screens = Programs.SignedIn("open https://crm.crmhost.example/details/contact/2");

			Assert.Contains("DetailsPage \"David Okafor\"", screens[0]);
			Assert.Contains("Label #AutomationId_TextElement_Value \"CTO\"", screens[0]);
		}

		[Fact]
		public void ACallFromAPhoneFieldIsLoggedOnReturnAsACompletedTaskOfTheRecord()
		{
			// Uses the paid-plan sign-in, as the free plan brings no call log offer, which the
			// next test checks; Call hands the number out, and back stands for the return from the
			// dialer.
			var screens = SignedInPaid("tap menu", "tap Contacts", "tap Clara Jensen", "tap +45 3311 2200", "tap Call", "back",
				"tap Yes", "back", "tap AutomationId_Details_Tab_Activities");

			Assert.Contains("item \"Call\"\n  item \"Text\"\n  item \"Copy\"", screens[3]);
			Assert.Contains("opened: tel:+45 3311 2200", screens[4]);
			// On return the app offers to log the call, its text naming the user, the record, the
			// number and its field label.
			Assert.Contains("Alice Admin called contact Clara Jensen +45 3311 2200 Phone on", screens[5]);
			// Yes saves the log as a completed task of normal priority and shows its details.
			Assert.Contains("DetailsPage \"Call log: contact Clara Jensen +45 3311 2200 Phone\"", screens[6]);
			Assert.Contains("Label #AutomationId_TextElement_Value \"Completed\"", screens[6]);
			Assert.Contains("Label #AutomationId_TextElement_Title \"Priority\"\nLabel #AutomationId_TextElement_Value \"Normal\"", screens[6]);
			Assert.Contains("Label \"Details\"\nWebView \"(html)\"\n  \"Alice Admin called contact Clara Jensen +45 3311 2200 Phone on", screens[6]); // HTML, shown as its text
			Assert.Contains("Label \"Call log: contact Clara Jensen +45 3311 2200 Phone\"", screens[8]);
			// The Activities tab counts two tasks, the new call log and one the record already
			// had.
			Assert.Contains("TASKS (2)", screens[8]);
		}

		[Fact]
		public void OnTheFreePlanACallBringsNoCallLogOfferAndTheContactsHaveNoCardScanner()
		{
			var photo = Path.Combine(Programs.NewFolder(), "card.png");
			// The picked image brings the import menu, which on the free plan offers importing a
			// contact but no card scan.
			File.WriteAllBytes(photo, FileJobsTests.Png);

			var screens = Programs.SignedIn("pick " + photo, "tap menu", "tap Contacts", "tap Clara Jensen", "tap +45 3311 2200", "tap Call", "back");

			Assert.Contains("item \"Import contact\"", screens[2]);
			Assert.DoesNotContain("Scan business card", screens[2]);
			Assert.Contains("opened: tel:+45 3311 2200", screens[5]);
			Assert.Contains("DetailsPage \"Clara Jensen\"", screens[6]);
			// Back from the dialer returns straight to the contact's details, with no call log
			// page.
			Assert.DoesNotContain("CallLogPage", screens[6]);
		}

		[Fact]
		public void ASharedCardKeepsItsMobilePhoneAndOrganisationAsAContactAndAsALead()
		{
			// A full card with a mobile number and an organisation, shared once as a contact and
			// once as a lead.
			var card = Path.Combine(Programs.NewFolder(), "paula.vcf");
			File.WriteAllText(card, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Winter;Paula;;;\r\nFN:Paula Winter\r\nORG:Frost Analytics\r\n" +
				"TEL;TYPE=CELL:+46 70 123 4567\r\nEMAIL:paula@frost.example\r\nEND:VCARD\r\n");
			var lars = Path.Combine(Programs.NewFolder(), "lars.vcf");
			// A card with a first name only, to see which field that name is stored in on the
			// server.
			File.WriteAllText(lars, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:;Lars;;;\r\nFN:Lars\r\nEND:VCARD\r\n");

			// SignedInThenRead runs the commands and then reads the given server path, here the
			// record the last share added, so its stored fields can be checked.
			var (screens, larsOnServer) = Programs.SignedInThenRead("/Entities/CONTACT/59/Detail", "share " + card, "tap Add as Contact", "tap Added as Contact | View",
				"share " + card, "tap Add as Lead", "tap Added as Lead | View", "share " + lars, "tap Add as Contact");

			// screens[2] and screens[5] are the View pages reached after each add.
			foreach (var record in new[] { screens[2], screens[5] })
			{
				Assert.Contains("DetailsPage \"Paula Winter\"", record);
				Assert.Contains("Label \"Mobile\"\nLabel \"+46 70 123 4567\"", record);
				Assert.Contains("Label #AutomationId_TextElement_Value \"Frost Analytics\"", record);
			}
			Assert.Contains("Label #AutomationId_Details_Header_ObjectName \"Contact\"", screens[2]);
			Assert.Contains("Label #AutomationId_Details_Header_ObjectName \"Lead\"", screens[5]);
			Assert.Contains("view \"Added as Contact | View\"", screens[7]); // a first name alone is a contact's name
			// The lone name is stored as FIRST_NAME, a text field.
			Assert.Contains("\"FIELD_ID\":\"FIRST_NAME\",\"FIELD_TYPE\":\"TEXT\",\"STRING_VALUE\":\"Lars\"", larsOnServer);
		}

		[Fact]
		public void AfterAFailedAddLeadTheShareScreenGoesWithItsDialogs()
		{
			var card = Path.Combine(Programs.NewFolder(), "ann.vcf");
			File.WriteAllText(card, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:;Ann;;;\r\nFN:Ann\r\nEND:VCARD\r\n");

			// Adding this name-only card as a lead fails, and Continue dismisses the failure
			// alert.
			var screens = Programs.SignedIn("share " + card, "tap Add as Lead", "tap Continue");

			Assert.Contains("[dialog] \"Add Lead failed\"", screens[1]);
			Assert.Single(screens[1].Split('\n'), line => line.StartsWith("[dialog]")); // the share dialog went, not left behind its alert
			// Once the alert is dismissed the dashboard shows again, with no dialog left over.
			Assert.Contains("DashboardPage", screens[2]);
			Assert.DoesNotContain("[dialog]", screens[2]);
		}

		/// <summary>Signs alice in as Programs.SignedIn does, on a CRM replacement of the test's own where the test's own call
		/// has first put her account on a paid plan (the app never makes that call; every account is on the free plan
		/// otherwise); returns each command's screen.</summary>
		internal static string[] SignedInPaid(params string[] commands)
		{
			// A fresh port and a server of its own, so the plan change reaches no other test's
			// server.
			int port = Programs.FreePort();
			var server = Programs.Server(port);
			try
			{
				// The plan is set as the test user before the app starts; any status but 204 No
				// Content fails the test there.
				using (var http = Programs.AsAlice(port))
					Assert.Equal(HttpStatusCode.NoContent, http.PutAsync("/Accounts/Plan", new StringContent("Professional")).Result.StatusCode);
				var signIn = Programs.SignIn();
				// Skip drops the startup screen and one screen per sign-in command, so index 0 is
				// the first caller command's screen, as with Programs.SignedIn.
				return Programs.Launch(port, Programs.NewFolder(), signIn.Concat(commands).Append("quit").ToArray()).Split("\n> ").Skip(signIn.Length + 1).ToArray();
			}
			finally
			{
				// Kill(true) ends the server's whole process tree, and the finally block runs it
				// even when an assertion above throws.
				server.Kill(true);
			}
		}

		[Fact]
		public void ANotificationSwitchTurnedOffIsStillOffAfterARestart()
		{
			int port = Programs.FreePort();
			// One port and one device folder serve both launches, so the second start reads what
			// the first left on the device.
			string device = Programs.NewFolder(), before, after;
			var open = new[] { "tap menu", "tap AutomationId_NavigationDrawer_Settings", "tap AutomationId_Settings_Notifications_NotifyMeWhen" };
			using (var server = Programs.Server(port))
			{
				before = Programs.Launch(port, device, Programs.SignIn().Concat(open).Append("tap on").Append("quit").ToArray());
				// The second launch sends no sign-in commands, so opening settings straight away
				// relies on the session kept in the device folder.
				after = Programs.Launch(port, device, open.Append("quit").ToArray());
				server.Kill(true);
			}

			// The sign-in commands shift the first run's indexes: screen 8 is the notification
			// settings, screen 9 follows the tap.
			Assert.Contains("Label \"Task reminders\"\nSwitch \"on\"", before.Split("\n> ")[8]);
			Assert.Contains("Label \"Task reminders\"\nSwitch \"off\"", before.Split("\n> ")[9]);
			Assert.Contains("Label \"Task reminders\"\nSwitch \"off\"", after.Split("\n> ")[3]);
			// The untapped switch is still on, so only the one change was kept across the restart.
			Assert.Contains("Label \"Task assignment\"\nSwitch \"on\"", after.Split("\n> ")[3]);
		}
	}
}
