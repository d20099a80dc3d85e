using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>A password reset link opened a second time, followed through the launcher on a CRM replacement of its own.</summary>
	public class ResetLinkTests
	{
		[Fact]
		public void AResetLinkUsedOnceShowsTheLinkExpiredDialogWhenOpenedAgain()
		{
			var port = Programs.FreePort();
			var log = new StringBuilder();
			using (var server = Programs.Server(port, log))
			{
				try
				{
					Programs.Launch(port, Programs.NewFolder(), "tap Login", "tap Sync settings forgot password button title",
						"type Email alice@example.com", "tap OK", "quit");
					string mail = null; // the reset mail, as the server writes it to its console
					for (var tries = 0; mail == null && tries < 300; tries++, Thread.Sleep(100))
						lock (log)
							mail = log.ToString().Split('\n').FirstOrDefault(l => l.Contains("Password reset link"));
					var link = "open " + mail.Substring(mail.IndexOf("http"));
					var screens = Programs.Launch(port, Programs.NewFolder(), link, "type Ui common password text new-pass-1",
						"type Ui login confirm label new-pass-1", "tap Ui login reset button", "back", link, "quit").Split("\n> ");

					Assert.Contains("Ui login reset password success message", screens[4]);
					Assert.StartsWith(link + "\n== ResetPasswordDialogPage\nLabel \"Link expired\"\n", screens[6]);
				}
				finally
				{
					server.Kill(true);
				}
			}
		}
	}
}
