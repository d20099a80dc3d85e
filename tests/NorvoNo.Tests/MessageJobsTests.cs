using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Email and document jobs followed through the launcher.</summary>
	public class MessageJobsTests
	{
		[Fact]
		public void AnEmailFromATemplateIsPreviewedForTheContactAndQueued()
		{
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap Clara Jensen", "tap Entity action menu send email",
				"tap SendEmail_ComposeTemplateField", "tap Follow-up", "tap Next", "tap Next", "tap Send");

			Assert.Contains("Tags \"Clara Jensen (clara@nordwind.example)\" (To)", screens[3]);
			Assert.Contains("row \"Meeting request\"", screens[4]);
			Assert.Contains("#AutomationId_SendEmail_PreviewToLabel \"clara@nordwind.example\"", screens[6]);
			Assert.Contains("toast: Send email page email queued message", screens[8]);
			Assert.Contains("DetailsPage \"Clara Jensen\"", screens[8]);
		}

		[Fact]
		public void ATicketReplyIsStoredWithTheStatusChosenOnSending()
		{
			var screens = Programs.SignedIn("tap menu", "tap Tickets", "tap Cannot sign in to the portal", "tap Reply",
				"type Detail reply editor placeholder The reset link works now, thanks!", "tap send", "tap Pending");

			Assert.Contains("#1001", screens[1]);
			Assert.Contains("#AutomationId_TicketDetail_CommentBody \"The reset link works now, thanks!\"", screens[6]);
			Assert.Contains("Label \"Pending\"", screens[6]);
		}
	}
}
