using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Background jobs (the action queue and a save offline, who-is-viewing) followed through launchers that share one CRM replacement.</summary>
	public class BackgroundJobsTests
	{
		static readonly string[] NotificationSettings = { "tap menu", "tap AutomationId_NavigationDrawer_Settings", "tap AutomationId_Settings_Notifications_NotifyMeWhen" };
		static readonly string[] Ticket1001 = { "tap menu", "tap Tickets", "tap Cannot sign in to the portal" };
		static readonly string[] DavidOkafor = { "tap menu", "tap Contacts", "tap David Okafor" };

		[Fact]
		public void ANotificationSettingChangedOfflineIsHeldAndReachesTheServerWhenOnline()
		{
			using (var server = new SharedServer())
			using (var alice = new Device(server.Port))
			{
				alice.Do(Programs.SignIn("alice").Concat(NotificationSettings).Append("offline").Append("tap on").ToArray());
				var whileOffline = Shown(server.Port, NotificationSettings);
				alice.Do("online");
				var afterOnline = Shown(server.Port, NotificationSettings);

				Assert.Contains("Label \"Task reminders\"\nSwitch \"off\"", alice.Screens.Single(s => s.StartsWith("tap on")));
				Assert.Contains("Label \"Task reminders\"\nSwitch \"on\"", whileOffline);
				Assert.Contains("Label \"Task reminders\"\nSwitch \"off\"", afterOnline);
			}
		}

		[Fact]
		public void ANotificationSettingChangedAfterAnUploadLeavesTheUploadsCompleteNotification()
		{
			var path = System.IO.Path.Combine(Programs.NewFolder(), "receipt.png");
			System.IO.File.WriteAllBytes(path, FileJobsTests.Png);

			var screens = Programs.SignedIn(new[] { "pick " + path }.Concat(DavidOkafor).Concat(new[] { "tap AutomationId_Details_Tab_Related",
				"tap add_black_24dp.svg", "tap File", "tap Choose file" }).Concat(NotificationSettings).Concat(new[] { "tap on",
				"notification Upload attachment complete" }).ToArray());

			Assert.Contains("notification: Attachments | Upload attachment complete", screens[7]);
			Assert.DoesNotContain("no notification", screens.Last()); // the setting's batch shows no notification, nor takes the upload's
		}

		[Fact]
		public void AContactSavedOfflineMeetsTheConnectionErrorAndReachesTheServerOnRetryOnceOnline()
		{
			using (var server = new SharedServer())
			using (var alice = new Device(server.Port))
			{
				alice.Do(Programs.SignIn("alice").Concat(DavidOkafor).Concat(new[] { "tap AutomationId_Details_EditButton", "offline",
					"type AutomationId_Edit_TITLE CEO", "tap AutomationId_NavigationBar_Done" }).ToArray());
				var whileOffline = Shown(server.Port, DavidOkafor);
				alice.Do("online", "tap Retry");
				var afterRetry = Shown(server.Port, DavidOkafor);

				Assert.Contains("[dialog] \"\"\n  \"Connection error.\"\n  button \"Cancel\"\n  button \"Retry\"", alice.Screens.Single(s => s.StartsWith("tap AutomationId_NavigationBar_Done")));
				Assert.Contains("IsRooted=False", alice.Log); // the crash reporter's warning of the failed save, with what it attaches
				Assert.Contains("Label #AutomationId_TextElement_Value \"CTO\"", whileOffline);
				Assert.Contains("Label #AutomationId_TextElement_Value \"CEO\"", afterRetry);
			}
		}

		[Fact]
		public void TwoUsersOnATicketSeeEachOtherUntilOneGoesBack()
		{
			Device alice, bruno;
			using (var server = new SharedServer())
			using (alice = new Device(server.Port))
			using (bruno = new Device(server.Port))
			{
				alice.Do(Programs.SignIn("alice").Concat(Ticket1001).ToArray());
				bruno.Do(Programs.SignIn("bruno").Concat(Ticket1001).ToArray());
				alice.Do();
				alice.Do("tap B", "back"); // bruno's avatar opens his contact record
				bruno.Do("back");
				alice.Do();
			}

			// The strip of viewers is drawn under the ticket's created date.
			var viewer = "#AutomationId_Details_CreatedDate .*\nLabel \"{0}\"\n";
			bool OnTicket(string screen) => screen.StartsWith("screen\n") && screen.Contains("TicketDetailsPage \"#1001\"");
			var aliceSaw = alice.Screens.Where(OnTicket).ToArray();
			Assert.DoesNotMatch(string.Format(viewer, "B"), aliceSaw[0]);
			Assert.Matches(string.Format(viewer, "A"), bruno.Screens.First(OnTicket));
			Assert.Matches(string.Format(viewer, "B"), aliceSaw[1]);
			Assert.Contains("DetailsPage \"Bruno Sales\"", alice.Screens.Single(s => s.StartsWith("tap B")));
			Assert.DoesNotMatch(string.Format(viewer, "B"), aliceSaw.Last());
		}

		/// <summary>What a second device of alice's shows after signing in and typing the commands.</summary>
		static string Shown(int port, string[] commands) =>
			Programs.Launch(port, Programs.NewFolder(), Programs.SignIn("alice").Concat(commands).Append("quit").ToArray())
				.Split("\n> ").Single(s => s.StartsWith(commands.Last()));

		/// <summary>A CRM replacement on a free port, for launchers that share it.</summary>
		sealed class SharedServer : IDisposable
		{
			readonly Process process;

			public SharedServer()
			{
				Port = Programs.FreePort();
				process = Programs.Server(Port);
			}

			public int Port { get; }

			public void Dispose() => process.Kill(true);
		}

		/// <summary>A launcher of its own (its own device folder) that takes commands while it runs.</summary>
		sealed class Device : IDisposable
		{
			readonly Process process;
			readonly StringBuilder output = new StringBuilder(), log = new StringBuilder();
			int typed;

			public Device(int port)
			{
				process = Process.Start(Programs.Dotnet(Programs.Output("Launcher", "Launcher.dll"), port, Programs.NewFolder()));
				process.OutputDataReceived += (s, e) => { lock (output) output.Append(e.Data).Append('\n'); };
				process.ErrorDataReceived += (s, e) => { lock (log) log.Append(e.Data).Append('\n'); };
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
			}

			/// <summary>Types the commands and a `screen`, and returns once that screen is shown whole (it ends in a blank line).</summary>
			public void Do(params string[] commands)
			{
				foreach (var command in commands.Append("screen"))
					process.StandardInput.WriteLine(command);
				typed += commands.Length + 1;
				var end = DateTime.UtcNow.AddMinutes(4);
				for (var shown = Read().Split("\n> "); (shown.Length - 1 < typed || !shown.Last().EndsWith("\n\n")) && DateTime.UtcNow < end; shown = Read().Split("\n> "))
					Thread.Sleep(200);
			}

			/// <summary>Each command with what it showed (the last one whole once the launcher has quit).</summary>
			public string[] Screens => Read().Split("\n> ").Skip(1).ToArray();

			/// <summary>What the launcher wrote to its log (stderr) so far.</summary>
			public string Log { get { lock (log) return log.ToString(); } }

			string Read() { lock (output) return output.ToString(); }

			public void Dispose()
			{
				process.StandardInput.WriteLine("quit");
				process.StandardInput.Close();
				if (!process.WaitForExit(60000))
					process.Kill(true);
				process.WaitForExit();
			}
		}
	}
}
