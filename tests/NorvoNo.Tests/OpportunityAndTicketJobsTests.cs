/*
 * Drives opportunity, lead-conversion, activity-set and ticket flows through the launcher, with
 * one signed-in session per test. SignedIn returns one screen per command, so screens[i] is what
 * the i-th command given here showed. SignedInThenRead also returns the JSON that a path on the
 * test's own server gives after the session quits. A test can therefore check what was saved and
 * not only what was drawn.
 */
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Opportunity and ticket jobs followed through the launcher as a person at the phone would.</summary>
	public class OpportunityAndTicketJobsTests
	{
		[Fact]
		public void AConvertedLeadLandsOnItsOpportunityWithTheStageBar()
		{
			// The last command is a bare screen, so screens[6] is the whole page after the save in
			// screens[5], and neither may hold error output.
			var screens = Programs.SignedIn("tap menu", "tap Leads", "tap Greta Holm", "tap Convert lead",
				"type Task name Call Greta", "tap AutomationId_NavigationBar_Done", "screen");

			Assert.Contains("DetailsPage \"Holm Bakery Greta Holm opportunity\"", screens[6]);
			Assert.Contains("Label \"Qualify\"", screens[6]);
			Assert.Contains("Label \"Negotiate\"", screens[6]);
			Assert.DoesNotContain("error:", screens[5] + screens[6]);
		}

		[Fact]
		public void ALeadConvertedWithAnOpportunityNameOfTheFullAllowedLengthGetsItsOpportunity()
		{
			// A 255-character name must reach the new opportunity's page title uncut.
			var name = new string('N', 255);
			var screens = Programs.SignedIn("tap menu", "tap Leads", "tap Greta Holm", "tap Convert lead",
				"type Task name Call Greta", "type Opportunity name " + name, "tap AutomationId_NavigationBar_Done");

			Assert.Contains("DetailsPage \"" + name + "\"", screens[6]);
		}

		[Fact]
		public void AnOpportunityAtAStageWithNoActivitySetIsClonedAndOpened()
		{
			// screens[3] is the clone form, screens[5] the saved clone and screens[7] the list
			// after going back twice.
			var screens = Programs.SignedIn("tap menu", "tap Opportunities", "tap Nordwind fleet renewal", "tap Clone Opportunity",
				"type AutomationId_Edit_OPPORTUNITY_NAME Nordwind second fleet", "tap AutomationId_NavigationBar_Done", "back", "back");

			// The clone form's stage is Qualify, and the saved clone must open without any dialog.
			Assert.Contains("Pick #AutomationId_Edit_STAGE_ID \"Qualify\"", screens[3]);
			Assert.Contains("DetailsPage \"Nordwind second fleet\"", screens[5]);
			Assert.DoesNotContain("[dialog]", screens[5]);
			// Both the source and the clone are listed, so cloning adds a record rather than
			// renaming the source.
			Assert.Contains("Nordwind fleet renewal | Nordwind Trading", screens[7]);
			Assert.Contains("Nordwind second fleet | Nordwind Trading", screens[7]);
		}

		[Fact]
		public void ANewOpportunitySavedWithItsNameAloneHasTheDefaultBidTypeOnTheServer()
		{
			// Record 4 is read after the session, as the record the test expects the new
			// opportunity to be; only its name is typed, so BID_TYPE must come from a default.
			var (_, opportunity) = Programs.SignedInThenRead("/Entities/OPPORTUNITY/4/Detail", "tap menu", "tap Opportunities",
				"tap AutomationId_MainAddNewButton", "type AutomationId_Edit_OPPORTUNITY_NAME Quay lamps", "tap AutomationId_NavigationBar_Done");

			Assert.Contains("\"FIELD_ID\":\"BID_TYPE\",\"FIELD_TYPE\":\"DROPDOWN\",\"STRING_VALUE\":\"Fixed Bid\"", opportunity);
		}

		[Fact]
		public void AStageChangeIsInTheOpportunitysStageHistoryAndACommentOnItsNoteIsListedThere()
		{
			// Command 3 picks a stage on the bar, 4 saves, 5 opens the Related tab, 6 opens a
			// note, and 7 to 11 add a comment to it.
			var screens = Programs.SignedIn("tap menu", "tap Opportunities", "tap Nordwind fleet renewal", "tap Negotiate", "tap AutomationId_NavigationBar_Done",
				"tap AutomationId_Details_Tab_Related", "tap Budget approved for Q1.", "tap AutomationId_Details_Tab_Related", "tap add_black_24dp.svg", "tap Comment",
				"type Comment Call Clara first", "tap AutomationId_NavigationBar_Done");

			// The related tab shows the new stage, who changed it and one history entry, whose old
			// stage is checked on the next line.
			Assert.Contains("Label \"Pipeline stage\"\nLabel \"Negotiate\"\nLabel \"Modified by\"\nLabel \"Alice Admin\"\nLabel \"STAGE HISTORY (1)\"", screens[5]);
			Assert.Contains("Label \"Stage\"\nLabel \"Qualify\"", screens[5]);
			Assert.Contains("Label \"STAGE DURATIONS (2)\"", screens[5]);
			// The comment text sits just above the COMMENTS (1) header on the note's related tab.
			Assert.Contains("Label \"Call Clara first\"\nLabel \"COMMENTS (1)\"", screens[11]);
		}

		[Fact]
		public void AStageWithAnActivitySetPickedInTheFormAsksOpensItsTasksAndAppliesThemOnSave()
		{
			// screens[5] is the question after picking a stage that has a set, 6 the set's page
			// after Yes, 7 the edit form after confirming the set, and 8 the save.
			var (screens, tasks) = Programs.SignedInThenRead("/Entities/OPPORTUNITY/1/Activity/TASK/", "tap menu", "tap Opportunities",
				"tap Nordwind fleet renewal", "tap Edit", "tap AutomationId_Edit_STAGE_ID", "tap Propose (4)", "tap Yes",
				"tap AutomationId_NavigationBar_Done", "tap AutomationId_NavigationBar_Done");

			// The question says No applies the set with its defaults, so Yes is what opens the
			// page checked in screens[6].
			Assert.Contains("\"Open this stage's activity set to change its dates and assignments? No applies it with its defaults.\"", screens[5]);
			Assert.Contains("ActivitySetApplyPage", screens[6]);
			Assert.Contains("Label \"Send the proposal\"", screens[6]);
			Assert.Contains("Label \"Call about the proposal\"", screens[6]);
			// Back in the form, a summary shows what will be applied, here three tasks and one
			// event.
			Assert.Contains("Label #AutomationId_EditDetails_PipelineText \"3 tasks, 1 events Edit\"", screens[7]);
			// Record 1's task endpoint must hold the set's tasks, so they exist on the server
			// after the save and are not only shown.
			Assert.Contains("Send the proposal", tasks);
			Assert.Contains("Call about the proposal", tasks);
		}

		[Fact]
		public void AnActivitySetsTasksShowTheirLoadedAssignments()
		{
			var screens = Programs.SignedIn("tap menu", "tap Projects", "tap Bluepeak onboarding", "tap Activities", "tap add_black_24dp.svg",
				"tap Activity set", "tap AutomationId_ActivitySetApply_ActivitySet", "tap Project kick-off");

			// In a project, the set's tasks show their loaded assignees: one as a picker set to
			// Me, one as a team name in an entry.
			Assert.Contains("Label \"Assigned to\"\nPick #AutomationId_ActivitySetApply_Task \"Me\"", screens[7]);
			Assert.Contains("Label \"Assigned to\"\nEntry \"Sales team\"", screens[7]);
		}

		[Fact]
		public void AMacroAppliedInBulkSolvesTwoTicketsWithItsReplyAndABulkEditMakesThemUrgent()
		{
			// Tapping two avatar letters selects two tickets (screens[3]); 4 to 8 apply a macro
			// and confirm it, 9 to 17 reselect both and bulk-edit Priority, and 18 and 20 open
			// each ticket.
			var screens = Programs.SignedIn("tap menu", "tap Tickets", "tap D", "tap E", "tap flash-auto", "tap Macro", "tap Solved, thank you",
				"tap AutomationId_NavigationBar_Done", "tap Solved", "tap D", "tap E", "tap edit_black_24dp.svg", "tap Edit fields", "tap None", "tap Priority",
				"tap Change to", "tap Urgent", "tap AutomationId_NavigationBar_Done", "tap Invoice 2026-118 shows the wrong address", "back", "tap Backup failed overnight");

			Assert.Contains("action mode \"2\"", screens[3]);
			Assert.Contains("toast: 2 tickets updated.", screens[8]);
			// Each ticket must show both bulk changes and the macro's reply text.
			foreach (var ticket in new[] { screens[18], screens[20] })
			{
				Assert.Contains("Label \"Solved\"", ticket);
				Assert.Contains("Label \"Urgent\"", ticket);
				Assert.Contains("Glad we could help. We are closing this ticket now.", ticket);
			}
		}

		[Fact]
		public void ATagAddedInATicketsTagsDialogIsKeptAndClaraJensensRelatedTabListsHerTickets()
		{
			// The trailing comma turns the typed text into a tag before Ok; the JSON read
			// afterwards is ticket 1's detail.
			var (screens, json) = Programs.SignedInThenRead("/Entities/Ticket/1/TicketDetail", "tap menu", "tap Tickets", "tap Cannot sign in to the portal", "tap TintedImageSource",
				"tap Tags", "tap Add a tag", "type Add a tag vip,", "tap Ok", "back", "tap menu", "tap Contacts", "tap Clara Jensen", "tap Related", "tap 1001");

			Assert.Contains("Tags \"vip\"", screens[6]);
			Assert.Contains("\"STRING_VALUES\":[\"vip\"]", json);
			// The contact's related tab counts one ticket and shows its status; tapping its number
			// opens it.
			Assert.Contains("Label \"TICKETS (1)\"", screens[12]);
			Assert.Contains("Label \"Open\"", screens[12]);
			Assert.Contains("TicketDetailsPage \"#1001\"", screens[13]);
		}
	}
}
