/*
 * Tests the password-reset job from end to end, using two launcher runs that share one CRM
 * replacement. The first run requests reset links. The test then waits for the server to write the
 * link to its console. The second run uses that link once, checks that a second use is refused,
 * and signs in with the new password after the old one fails.
 */
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Sign-in jobs followed through the launcher as a person at the phone would.</summary>
	public class SigninJobsTests
	{
		[Fact]
		public void TheResetLinkSentToAKnownAddressSetsAPasswordThatSignsIn()
		{
			var port = Programs.FreePort();
			var log = new StringBuilder();
			using (var server = Programs.Server(port, log))
			{
				try
				{
					// These screens are not trimmed: [0] is the start screen, so the result of
					// each OK is at [4] and [6].
					var request = Programs.Launch(port, Programs.NewFolder(), "tap Login", "tap Forgot your password?",
						"type Email nobody@example.com", "tap OK", "type Email alice@example.com", "tap OK", "quit").Split("\n> ");
					string mail = null; // the reset mail, as the server writes it to its console
					// Polls the log for up to 300 × 100 ms = 30 s, because the server writes the
					// mail asynchronously.
					for (var tries = 0; mail == null && tries < 300; tries++, Thread.Sleep(100))
						lock (log)
							mail = log.ToString().Split('\n').FirstOrDefault(l => l.Contains("Password reset link"));
					Assert.NotNull(mail);
					var link = mail.Substring(mail.IndexOf("https://")).Trim();
					// A fresh device folder starts signed out, but the server keeps the state
					// changed by the first run.
					var reset = Programs.Launch(port, Programs.NewFolder(), "open " + link,
						"type New password new-pass-1", "type Confirm new password new-pass-1", "tap Reset password", "back",
						"open " + link, "back", "tap Login", "type AutomationId_Signin_Email alice@example.com", "type AutomationId_Signin_Password alice-pass",
						"tap AutomationId_Signin_LoginButton", "type AutomationId_Signin_Password new-pass-1", "tap AutomationId_Signin_LoginButton", "quit").Split("\n> ");

					Assert.Contains("No account uses this email address.", request[4]);
					Assert.Contains("Reset password link sent to alice@example.com", request[6]);
					Assert.Contains("Password reset link for alice@example.com", mail);
					Assert.Contains("ResetPasswordConfirmPage", reset[1]);
					Assert.Contains("Your password has been reset.", reset[4]);
					Assert.Contains("== ResetPasswordDialogPage\nLabel \"Link expired\"", reset[6]); // a used link
					// Screen [11] is the login with the old password, and [13] is the retry with
					// the new one.
					Assert.Contains("The email or password is incorrect.", reset[11]);
					Assert.Contains("WhatsNewPage", reset[13]);
				}
				finally
				{
					server.Kill(true);
				}
			}
		}
	}
}
