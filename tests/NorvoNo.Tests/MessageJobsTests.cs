/*
 * Follows email, ticket and feedback jobs by typing commands into the launcher and checking the
 * text screens it prints. Most tests use Programs.SignedIn, where screens[i] is the screen shown
 * after the i-th command following sign-in. Tests that must check server state either read it back
 * as JSON through SignedInThenRead or run their own CRM replacement and inspect its console log.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Email, ticket and feedback jobs followed through the launcher.</summary>
	public class MessageJobsTests
	{
		/// <summary>
		/// Sends the same template email from a contact and then from a lead, then finds both in
		/// the Emails list; screen indexes count from "tap menu" as 0.
		/// </summary>
		[Fact]
		public void AnEmailFromATemplateToTheContactOrTheLeadIsPreviewedQueuedAndKeptAsAnEmailOfTheirs()
		{
			// Only the Clara run types a subject before choosing the template, so only it confirms
			// with "tap OK"; the Ines run goes straight on to Next.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap Clara Jensen", "tap Send email", "type Subject Draft subject",
				"tap SendEmail_ComposeTemplateField", "tap Follow-up", "tap OK", "tap Next", "tap Next", "tap Send",
				"tap AutomationId_Details_Tab_Activities", "tap menu", "tap Leads", "tap Ines Costa", "tap Send email",
				"tap SendEmail_ComposeTemplateField", "tap Follow-up", "tap Next", "tap Next", "tap Send",
				"tap menu", "tap Emails", "tap Following up, Clara");

			Assert.Contains("Tags \"Clara Jensen (clara@nordwind.example)\" (To)", screens[3]);
			Assert.Contains("row \"Meeting request\"", screens[5]);
			// The confirmation appears because the subject typed at command 4 would be
			// overwritten.
			Assert.Contains("\"The template replaces the subject and message. Continue?\"", screens[6]);
			Assert.Contains("#AutomationId_SendEmail_PreviewToLabel \"clara@nordwind.example\"", screens[8]);
			Assert.Contains("toast: Email queued for sending.", screens[10]);
			// After Send the app returns to the contact, and the queued toast is shown on that
			// same screen.
			Assert.Contains("DetailsPage \"Clara Jensen\"", screens[10]);
			Assert.Contains("Label \"Following up, Clara\"\nLabel \"alice@example.com\"", screens[11]);
			Assert.Contains("Tags \"Ines Costa (ines@costa.example)\" (To)", screens[15]);
			// Each list row begins with the first letter of its subject, then lists subject,
			// sender and recipient, separated by " | ".
			Assert.Contains("row \"F | Following up, Clara | alice@example.com | clara@nordwind.example", screens[22]);
			Assert.Contains("row \"F | Following up, Ines | alice@example.com | ines@costa.example", screens[22]);
			Assert.Contains("DetailsPage \"Following up, Clara\"", screens[23]);
			Assert.Contains("Thanks for your time today.", screens[23]);
		}

		[Fact]
		public void AnEmailFromTheEmailsListReachesTheRecipientPickedFromTheSuggestionsInTo()
		{
			// Reads back email 3, expected to be the one created here, so the check covers the
			// stored To field and not just the screen.
			var (screens, email) = Programs.SignedInThenRead("/Entities/EMAIL/3/Detail", "tap menu", "tap Emails", "tap AutomationId_MainAddNewButton",
				"tap To", "type To Cla", "tap Clara Jensen", "type Subject Hello Clara", "tap Next", "tap Next", "tap Send");

			// Typing "Cla" leaves the partial text as the tag and lists the matching contact as a
			// suggestion below it.
			Assert.Contains("Tags \"Cla\" (To)\n  suggestion \"Clara Jensen (clara@nordwind.example)\"", screens[4]);
			Assert.Contains("\"FIELD_ID\":\"EMAIL_TO\",\"FIELD_TYPE\":\"EMAIL\",\"STRING_VALUE\":\"clara@nordwind.example\"", email);
		}

		[Fact]
		public void AnEmailBelowATaskAndAnEventInTheContactsActivitiesIsRepliedToInTheMailApp()
		{
			// The third overflow button belongs to the email, which is listed after the single
			// task and the single event.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap Clara Jensen", "tap AutomationId_Details_Tab_Activities",
				"tap 3rd more_vert_black_24dp.svg", "tap Reply to Email");

			Assert.Contains("TASKS (1)", screens[3]);
			Assert.Contains("EVENTS (1)", screens[3]);
			Assert.Contains("opened: mailto:clara@nordwind.example?", screens[5]);
			// The subject is URL-encoded in the mailto link, so spaces appear as %20.
			Assert.Contains("subject=Renewal%20terms%20for%202027", screens[5]);
		}

		[Fact]
		public void ATicketReplyIsStoredWithTheStatusChosenOnSendingAndItsAuthorOpensHerContact()
		{
			// Tapping "Pending" picks the status while sending the reply; "Alice Admin" is the
			// reply's author shown on the ticket.
			var screens = Programs.SignedIn("tap menu", "tap Tickets", "tap Cannot sign in to the portal", "tap Reply",
				"type Write a reply The reset link works now, thanks!", "tap send", "tap Pending", "tap Alice Admin");

			Assert.Contains("#1001", screens[1]);
			Assert.Contains("#AutomationId_TicketDetail_CommentBody \"The reset link works now, thanks!\"", screens[6]);
			Assert.Contains("Label \"Pending\"", screens[6]);
			Assert.Contains("Label #AutomationId_Details_Header_ObjectName \"Contact\"\nLabel #AutomationId_Details_Header_Title \"Alice Admin\"", screens[7]);
		}

		[Fact]
		public void AMacroSetsTheTicketsStatusAndReplyAndSpamListsItUnderSpam()
		{
			// "flash-auto" opens the macros. After "Move to spam", "back" with "Discard" leaves
			// the ticket without saving the reply, and the list filter is then switched from All
			// tickets to Spam.
			var screens = Programs.SignedIn("tap menu", "tap Tickets", "tap Cannot sign in to the portal", "tap flash-auto", "tap Ask for more details",
				"tap Move to spam", "back", "tap Discard", "tap All tickets", "tap Spam");

			Assert.Contains("Label \"Open\"", screens[2]);
			Assert.Contains("Label \"Pending\"", screens[4]);
			// A single macro sets both the status and the reply text checked here.
			Assert.Contains("\"Waiting for details from the requester.\"", screens[4]);
			Assert.Contains("RichText \"<p>Could you tell us a little more", screens[4]);
			Assert.Contains("Label \"Spam\"", screens[9]);
			Assert.Contains("row \"C | Cannot sign in to the portal | #1001", screens[9]);
			// The closed ticket must not appear under the Spam filter.
			Assert.DoesNotContain("Backup failed overnight", screens[9]);
		}

		[Fact]
		public void AFollowUpOfAClosedTicketIsANewOpenTicket()
		{
			// The first "back" returns to the closed original, #1003, and the second returns to
			// the list, which now holds #1004.
			var screens = Programs.SignedIn("tap menu", "tap Tickets", "tap Backup failed overnight", "tap Follow up", "back", "back");

			Assert.Contains("Label \"Closed\"", screens[2]);
			Assert.Contains("TicketDetailsPage \"#1004\"", screens[3]);
			Assert.Contains("Label #AutomationId_Details_Header_Title \"Backup failed overnight\"", screens[3]);
			Assert.Contains("Label \"Open\"", screens[3]);
			Assert.Contains("\"Follow-up to ticket #1003.\"", screens[3]);
			Assert.Contains("Label \"Closed\"", screens[4]);
			Assert.Contains("Backup failed overnight | #1004", screens[5]);
		}

		[Fact]
		public void AnEmptySuggestionIsNotSentAndAWrittenOneReachesTheServer()
		{
			// This test runs its own server so it can read the server's console, which is where
			// submitted feedback shows up.
			var port = Programs.FreePort();
			var log = new StringBuilder();
			string[] screens;
			using (var server = Programs.Server(port, log))
			{
				// The screens here are not trimmed: [0] is the start screen and [1]–[5] are the
				// five sign-in commands, so the first Submit lands at [9].
				screens = Programs.Launch(port, Programs.NewFolder(), Programs.SignIn().Concat(new[] { "tap menu", "tap AutomationId_NavigationDrawer_Feedback",
					"tap Send a suggestion", "tap Submit", "type Tell us how we can improve Please add a dark widget.", "tap Submit", "quit" })
					.ToArray()).Split("\n> ");
				// WaitForExit after Kill lets the asynchronous output readers finish, so the log
				// is complete before it is checked.
				server.Kill(true);
				server.WaitForExit();
			}

			// After an empty Submit the feedback page is still open.
			Assert.Contains("CancelableContentPage \"Feedback\"", screens[9]);
			Assert.Contains("HelpAndFeedbackPage", screens[11]);
			// Exactly one feedback line proves the empty Submit sent nothing.
			Assert.Single(Regex.Matches(log.ToString(), "Feedback from alice@example.com"));
			Assert.Contains("Please add a dark widget.", log.ToString());
		}
	}
}
