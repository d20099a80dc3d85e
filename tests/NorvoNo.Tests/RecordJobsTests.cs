/*
 * Exercises record work through the launcher: list filters, sorting, grouping, paging and search,
 * and creating, editing, deleting and bulk-editing records. It also covers tags, owners, stages,
 * milestones and visibility. Most tests call SignedIn, where screens[i] is the output of the i-th
 * command passed; SignedInThenRead also returns the JSON of one path read from the test's server
 * afterwards. Tests that post data first, or that put two users on one server, start the server
 * themselves, call Launch and kill the server when done. Their split output keeps the text before
 * the first prompt and the sign-in chunks, which shifts the indices.
 */
using System.Linq;
using System.Net.Http;
using System.Text;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Record jobs followed through the launcher as a person at the phone would.</summary>
	public class RecordJobsTests
	{
		[Fact]
		public void TheTagsFilterWithTwoTagsListsTheContactsWithEither()
		{
			// Commands 2 and 3 select two contacts by their avatar letters, 4 to 6 tag both with
			// partner, and 7 to 10 filter by two tags.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap D", "tap E", "tap tag", "type Add a tag partner",
				"tap AutomationId_NavigationBar_Done", "tap AutomationId_Filter_Banner_FilterByTags", "tap key account", "tap partner", "tap OK");

			// The unfiltered list includes a contact with neither tag, the one that must drop out
			// of screens[10].
			Assert.Contains("Farid Haddad", screens[1]);
			Assert.Contains("toast: 2 contacts updated.", screens[6]);
			Assert.Contains("TagsFilterPage", screens[7]);
			// The banner joins the chosen tags with a comma, and three contacts are listed, so a
			// contact needs only one of the tags.
			Assert.Contains("Tags: key account,partner", screens[10]);
			foreach (var contact in new[] { "Clara Jensen", "David Okafor", "Emma Laurent" })
				Assert.Contains(contact, screens[10]);
			Assert.DoesNotContain("Farid Haddad", screens[10]);
		}

		[Fact]
		public void TheEventsAndTasksListsShowTheirDates()
		{
			var screens = Programs.SignedIn("tap menu", "tap Events", "tap menu", "tap Tasks");

			// The pipes are escaped because | is alternation in a regex; [A-Z0-9] only checks that
			// a date follows the last separator, whatever its format.
			Assert.Matches("row \"Q \\| Quarterly review with Nordwind \\| Copenhagen office \\| [A-Z0-9]", screens[1]);
			Assert.Matches("row \"Call Clara about the renewal \\| High \\| [A-Z0-9]", screens[3]);
		}

		[Fact]
		public void ANewContactIsValidatedSavedDeletedAndKeptInTheRecycleBin()
		{
			// The first save has no name (2), Continue returns to the form (3), then both names
			// are typed and saved (6), the contact is deleted with two taps (7, 8) and looked for
			// in the list (10) and the recycle bin (11).
			var screens = Programs.SignedIn("tap menu", "tap AutomationId_NavigationElement_AddButton",
				"tap AutomationId_NavigationBar_Done", "tap Continue", "type AutomationId_Edit_FIRST_NAME Zoe",
				"type AutomationId_Edit_LAST_NAME Quinn", "tap AutomationId_NavigationBar_Done",
				"tap Delete", "tap Delete", "tap menu", "tap Contacts", "tap Recycle bin");

			Assert.Contains("Label \"Name is required / \"", screens[3]); // a first or a last name is enough, and it is said once
			Assert.Contains("DetailsPage \"Zoe Quinn\"", screens[6]);
			// The first Delete opens this dialog, and the second confirms it.
			Assert.Contains("[dialog] \"Delete\"", screens[7]);
			Assert.DoesNotContain("Zoe Quinn", screens[10]);
			Assert.Contains("RecycleBinPage", screens[11]);
			// The recycle bin is checked for the last name alone.
			Assert.Contains("Quinn", screens[11]);
		}

		[Fact]
		public void ScrollingTheContactListLoadsItsNextPage()
		{
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "scroll");

			// The first page ends with a more-rows marker and stops short of Sample Person 51,
			// which the single scroll brings in.
			Assert.Contains("more rows below", screens[1]);
			Assert.DoesNotContain("Sample Person 51", screens[1]);
			Assert.Contains("Sample Person 51", screens[2]);
		}

		[Fact]
		public void AfterALoadMoreFailsOfflineTheRelatedListLoadsItsLastRowsOnceOnline()
		{
			// Data is posted first, so the test runs its own server on a free port instead of
			// calling SignedIn.
			int port = Programs.FreePort();
			string online;
			using (var server = Programs.Server(port))
			{
				// 103 new contacts join Clara and Emma at Nordwind Trading: its related list has two full pages and five rows more.
				using (var http = Programs.AsAlice(port))
					for (var i = 1; i <= 103; i++)
						http.PostAsync("/Entities/CONTACT/Edit", new StringContent("[{\"FIELD_ID\":\"LAST_NAME\",\"STRING_VALUE\":\"Person " + i
							+ "\"},{\"FIELD_ID\":\"ORGANISATION_ID\",\"DECIMAL_VALUE\":1}]", Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
				// Load all opens the whole related list, going offline makes the scroll's load
				// fail, and the chunk kept is the one the online command printed.
				online = Programs.Launch(port, Programs.NewFolder(), Programs.SignIn().Concat(new[] { "tap menu", "tap Organisations", "tap Nordwind Trading",
					"tap AutomationId_Details_Tab_Related", "tap AutomationId_TitleCard_LoadAll", "offline", "scroll", "online", "quit" }).ToArray())
					.Split("\n> ").Single(s => s.StartsWith("online"));
				// Killed inside the using, because disposing a Process does not end it.
				server.Kill(true);
			}

			// With 105 linked contacts and two pages loaded, five remain, and the count shown
			// after reconnecting must be those five.
			Assert.Contains("(5 more rows below)", online);
		}

		[Fact]
		public void GlobalSearchFindsAWordAcrossTypesAndNothingForAWordWithNoMatch()
		{
			// Command 3 searches for a surname, and 4 for a word that no record holds.
			var screens = Programs.SignedIn("tap menu", "tap AutomationId_NavigationDrawer_Search", "tap search", "type search Jensen", "type search zzqx");

			// One word matches a contact, an opportunity and a ticket, so the search spans record
			// types.
			Assert.Contains("row \"Clara Jensen\"", screens[3]);
			Assert.Contains("row \"Nordwind fleet renewal\"", screens[3]);
			Assert.Contains("row \"Cannot sign in to the portal\"", screens[3]);
			// A contact without the word is not listed, so the search narrows the results.
			Assert.DoesNotContain("David Okafor", screens[3]);
			// The unmatched word yields no row of any type.
			Assert.DoesNotContain("row ", screens[4]);
		}

		[Fact]
		public void AListSearchWithAnAmpersandFindsOnlyTheOrganisationWhoseNameHasIt()
		{
			// The organisation is created first (2 to 4), then the list is searched for text that
			// begins with an ampersand (7).
			var screens = Programs.SignedIn("tap menu", "tap Organisations", "tap AutomationId_MainAddNewButton",
				"type AutomationId_Edit_ORGANISATION_NAME Hansen & Berg", "tap AutomationId_NavigationBar_Done", "back", "tap search", "type search & Berg");

			// The new organisation is found and the seeded one is not.
			Assert.Contains("row \"H | Hansen & Berg\"", screens[7]);
			Assert.DoesNotContain("Nordwind Trading", screens[7]);
		}

		[Fact]
		public void AFilterViewNarrowsTheContactsASortOrderChangesTheFirstRowAndGroupingShowsHeaders()
		{
			// Command 3 switches to My contacts, 4 to 7 sort by last name and flip the direction,
			// and 8 to 11 group by organisation.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap All contacts", "tap My contacts",
				"tap AutomationId_Filter_Banner_Sort", "tap Last name", "tap arrow-up", "back",
				"tap AutomationId_Filter_Banner_Sort", "tap Grouping", "tap Organisation", "back");

			Assert.Contains("David Okafor", screens[1]);
			Assert.Contains("Label \"My contacts\"", screens[3]);
			// My contacts drops a contact that the full list had, so the view narrows the list.
			Assert.DoesNotContain("David Okafor", screens[3]);
			// FirstRow compares only the top row of each screen.
			Assert.StartsWith("  row \"C | Clara Jensen", FirstRow(screens[3]));
			Assert.StartsWith("  row \"S | Sample Person 5", FirstRow(screens[7]));
			// Grouping adds a header for an organisation in the narrowed list, and the other
			// organisation named here gets none.
			Assert.Contains("group: \"Nordwind Trading\"", screens[11]);
			Assert.DoesNotContain("group: \"Bluepeak Software\"", screens[11]);
		}

		[Fact]
		public void ATicketMovedToSpamListsOnlyUnderSpamAndIsNotOfferedTheMoveAgain()
		{
			// screens[2] is the ticket before the move, 3 after it, 4 the default list, 6 the Spam
			// view, and 7 the ticket reopened from there.
			var screens = Programs.SignedIn("tap menu", "tap Tickets", "tap Invoice 2026-118 shows the wrong address", "tap Move to spam",
				"back", "tap All tickets", "tap Spam", "tap Invoice 2026-118 shows the wrong address");

			Assert.Contains("toolbar (more) \"Move to spam\"", screens[2]);
			Assert.DoesNotContain("toolbar (more) \"Move to spam\"", screens[3]);
			Assert.Contains("Cannot sign in to the portal", screens[4]);
			// The default view no longer lists the moved ticket, while another ticket stays.
			Assert.DoesNotContain("Invoice 2026-118", screens[4]);
			Assert.Contains("Invoice 2026-118 shows the wrong address", screens[6]);
			Assert.Contains("TicketDetailsPage \"#1002\"", screens[7]);
			// Reopened from Spam, the ticket still offers no move to spam.
			Assert.DoesNotContain("toolbar (more) \"Move to spam\"", screens[7]);
		}

		[Fact]
		public void AfterANewSortTheNextPageIsLoadedAgain()
		{
			// Sorts by last name, loads the next page by scrolling, then flips the direction and
			// scrolls again (9).
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap AutomationId_Filter_Banner_Sort", "tap Last name", "back", "scroll",
				"tap AutomationId_Filter_Banner_Sort", "tap arrow-up", "back", "scroll");

			// After the new sort the scroll loads rows again; an empty row would print as two
			// spaces, row and a newline, and must not appear.
			Assert.Contains("row \"S | Sample Person 01\"", screens[9]);
			Assert.Contains("row \"F | Farid Haddad", screens[9]);
			Assert.DoesNotContain("  row\n", screens[9]);
		}

		[Fact]
		public void ATasksTypedDetailsReachTheServer()
		{
			// Record 5 is read after the session, as the record the assertions expect the new task
			// to be; command 8 clones a seeded task.
			var (screens, task) = Programs.SignedInThenRead("/Entities/TASK/5/Detail", "tap menu", "tap Tasks", "tap AutomationId_MainAddNewButton",
				"type AutomationId_Edit_TITLE Order samples", "type Details Ask for the blue fabric", "tap AutomationId_NavigationBar_Done",
				"back", "tap Call Clara about the renewal", "tap Clone Task", "tap AutomationId_NavigationBar_Done");

			Assert.Contains("Order samples", task);
			// Details typed as plain text reach the server wrapped in a paragraph tag.
			Assert.Contains("\"STRING_VALUE\":\"<p>Ask for the blue fabric</p>\"", task);
			// The saved clone shows Not started and 0 % complete, while another test in this file
			// sees the seeded task In progress.
			Assert.Contains("\"Not started\"\nLabel #AutomationId_TextElement_Title \"% complete\"\nLabel #AutomationId_TextElement_Value \"0\"", screens[9]);
		}

		[Fact]
		public void TwoLeadsAcceptedFromTheQueueViewBecomeTheSignedInUsersAndLeaveTheQueue()
		{
			// The MY view of leads is read afterwards, to see who holds the accepted leads on the
			// server.
			var (screens, mine) = Programs.SignedInThenRead("/Entities/LEAD/List?view_id=MY", "tap menu", "tap Leads", "tap All leads", "tap Lead queue",
				"tap J", "tap K", "tap Accept");

			// Accept is offered once two queue leads are selected.
			Assert.Contains("action (more) \"Accept\"", screens[5]);
			Assert.Contains("toast: 2 leads accepted.", screens[6]);
			// Accepted leads leave the queue list at once, and the unselected lead stays.
			Assert.DoesNotContain("Jonas Berg", screens[6]);
			Assert.Contains("Lars Moen", screens[6]);
			// The server's MY list holds both accepted leads and not the one left in the queue.
			Assert.Contains("Jonas Berg", mine);
			Assert.Contains("Katja Novak", mine);
			Assert.DoesNotContain("Lars Moen", mine);
		}

		[Fact]
		public void ANewVehicleKeepsTwoChosenOptionsAndARating()
		{
			// Record 3 of the vehicle object is read afterwards; 4 to 7 pick two equipment
			// options, and 8 types a rating.
			var (screens, vehicle) = Programs.SignedInThenRead("/Entities/VEHICLE__C/3/Detail", "tap menu", "tap Vehicles", "tap AutomationId_MainAddNewButton",
				"type AutomationId_Edit_VEHICLE_NAME Cargo bike", "tap EQUIPMENT", "tap Tow hitch", "tap Refrigeration", "tap OK", "type Condition 4",
				"tap AutomationId_NavigationBar_Done");

			// The detail shows the options in the order picked, joined by a comma and a space.
			Assert.Contains("Label #AutomationId_TextElement_Title \"Equipment\"\nLabel #AutomationId_TextElement_Value \"Tow hitch, Refrigeration\"", screens[9]);
			Assert.Contains("\"STRING_VALUES\":[\"Tow hitch\",\"Refrigeration\"]", vehicle);
			// The typed 4 is kept as a decimal and serialised as 4.0.
			Assert.Contains("\"DECIMAL_VALUE\":4.0", vehicle);
		}

		/// <summary>
		/// Returns the first line that starts with two spaces and row; First throws if the screen
		/// has no row.
		/// </summary>
		static string FirstRow(string screen) => screen.Split('\n').First(line => line.StartsWith("  row "));

		[Fact]
		public void AnEditedFieldReadsBackAndTheHistoryShowsItsOldAndNewValue()
		{
			// Command 5 goes back with an unsaved edit, 6 chooses Keep editing, 7 saves, and 8
			// opens the Related tab.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap David Okafor", "tap AutomationId_Details_EditButton",
				"type AutomationId_Edit_TITLE CEO", "back", "tap Keep editing", "tap AutomationId_NavigationBar_Done", "tap AutomationId_Details_Tab_Related");

			Assert.Contains("Label #AutomationId_TextElement_Value \"CTO\"", screens[2]);
			Assert.Contains("[dialog] \"Unsaved changes\"\n  \"Your changes have not been saved. Do you want to discard them?\"\n  button \"Keep editing\"\n  button \"Discard\"", screens[5]);
			Assert.Contains("EditPage \"Edit Contact\"", screens[6]);
			// Keep editing returns to the form with the typed value still in the entry.
			Assert.Contains("Entry #AutomationId_Edit_TITLE \"CEO\"", screens[6]);
			Assert.Contains("Label #AutomationId_TextElement_Value \"CEO\"", screens[7]);
			// The history entry reads field: old value > new value, and it is the only one.
			Assert.Contains("Label \"Title: CTO > CEO\"", screens[8]);
			Assert.Contains("Label \"HISTORY (1)\"", screens[8]);
		}

		[Fact]
		public void AChosenOrganisationReadsBackAndALinkWithARoleShowsOnBothRelatedTabs()
		{
			// Commands 4 to 6 change the organisation, 7 to 13 link a project with a role, and 14
			// and 15 open the project's related tab.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap Clara Jensen", "tap AutomationId_Details_EditButton",
				"tap AutomationId_Edit_ORGANISATION_ID", "tap Cedar Works", "tap AutomationId_NavigationBar_Done",
				"tap AutomationId_Details_Tab_Related", "tap add_black_24dp.svg", "tap Project", "tap AutomationId_Edit_LINK_CHILD_ID",
				"tap Nordwind rollout", "type AutomationId_Edit_ROLE Sponsor", "tap AutomationId_NavigationBar_Done",
				"tap Nordwind rollout", "tap AutomationId_Details_Tab_Related");

			Assert.Contains("Label \"Organisation\"\nLabel \"Nordwind Trading\"", screens[2]);
			Assert.Contains("Label \"Organisation\"\nLabel \"Cedar Works\"", screens[6]);
			// The contact's related tab shows the project with its role, just above the PROJECTS
			// (1) header.
			Assert.Contains("Label \"Nordwind rollout\"\nLabel \"Sponsor\"\nLabel \"PROJECTS (1)\"", screens[13]);
			Assert.Contains("DetailsPage \"Nordwind rollout\"", screens[15]);
			// The project's related tab shows the same link from its side, with the same role.
			Assert.Contains("Label \"Clara Jensen\"\nLabel \"Sponsor\"\nLabel \"CONTACTS (1)\"", screens[15]);
		}

		[Fact]
		public void TheFollowStarStaysAfterReopeningAndANewOwnerShowsInTheHeader()
		{
			// Command 3 taps the follow star, 5 reopens the contact, and 7 picks a new owner.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap David Okafor", "tap AutomationId_Details_Header_FollowStar",
				"back", "tap David Okafor", "tap Change owner", "tap Alice Admin");

			// The star is shown by its glyph code, and the code here differs from the one after
			// reopening, so the follow was kept.
			Assert.Contains("FollowStar \"\\uE90D\"", screens[2]);
			Assert.Contains("Owner: Bruno Sales", screens[2]);
			Assert.Contains("toast: Following Contact", screens[3]);
			Assert.Contains("FollowStar \"\\uE90C\"", screens[5]);
			// The header shows the new owner as soon as it is picked.
			Assert.Contains("Owner: Alice Admin", screens[7]);
		}

		[Fact]
		public void ATaskMarkedCompletedOnItsContactShowsCompletedOnReturnAfterTheContactGetsANewOwner()
		{
			// Opens the task (2), then its contact (4), whose activities list marks the task
			// completed (7); the contact then gets a new owner (9) before going back (10).
			var screens = Programs.SignedIn("tap menu", "tap Tasks", "tap Call Clara about the renewal", "tap AutomationId_Details_Tab_Related",
				"tap Clara Jensen", "tap AutomationId_Details_Tab_Activities", "tap more_vert_black_24dp.svg", "tap Mark Task completed",
				"tap Change owner", "tap Bruno Sales", "back", "tap AutomationId_Details_Tab_Details");

			Assert.Contains("Label #AutomationId_TextElement_Value \"In progress\"", screens[2]);
			Assert.Contains("Owner: Bruno Sales", screens[9]);
			Assert.Contains("DetailsPage \"Call Clara about the renewal\"", screens[11]);
			// Back on the task its status is Completed, so the later owner change did not undo the
			// change made from the contact's list.
			Assert.Contains("Label #AutomationId_TextElement_Value \"Completed\"", screens[11]);
		}

		[Fact]
		public void AStageChosenOnTheStageBarIsSavedAndLostWithAReasonReadsBack()
		{
			// Command 3 picks a stage on the bar and 4 saves, 6 reopens the record, 7 to 12 set
			// the state to lost with a reason and save, and 13 is the list.
			var screens = Programs.SignedIn("tap menu", "tap Opportunities", "tap Cedar Works showroom", "tap Negotiate",
				"tap AutomationId_NavigationBar_Done", "back", "tap Cedar Works showroom", "tap Open", "tap None", "tap Lost",
				"tap Lost to competitor", "tap No budget", "tap AutomationId_NavigationBar_Done", "back");

			Assert.Contains("Label #AutomationId_TextElement_Value \"Propose\"", screens[2]);
			Assert.Contains("Label #AutomationId_TextElement_Value \"Negotiate\"", screens[6]);
			// The reason picked last is the one saved and shown.
			Assert.Contains("Label #AutomationId_TextElement_Title \"State reason\"\nLabel #AutomationId_TextElement_Value \"No budget\"", screens[12]);
			Assert.Contains("row \"C | Cedar Works showroom | Cedar Works | Lost | ", screens[13]); // then its close date
		}

		[Fact]
		public void AMilestoneWithNoTitleIsRefusedThenAddedMarkedCompletedAndRenamed()
		{
			// Command 5 saves with no title, 6 continues, 8 saves with a title, 10 marks the
			// milestone completed, and 14 saves a new title.
			var screens = Programs.SignedIn("tap menu", "tap Projects", "tap Nordwind rollout", "tap AutomationId_Details_Tab_Milestone",
				"tap add_black_24dp.svg", "tap AutomationId_NavigationBar_Done", "tap Continue", "type Milestone title Depot two",
				"tap AutomationId_NavigationBar_Done", "tap Depot two", "tap Mark milestone completed", "tap Depot two", "tap Edit milestone",
				"type Milestone title Depot two north", "tap AutomationId_NavigationBar_Done");

			Assert.Contains("Title is required.", screens[5]);
			// Two milestones after adding one, and none of them completed yet.
			Assert.Contains("Label \"MILESTONES (2)\"", screens[8]);
			Assert.DoesNotContain("Completed", screens[8]);
			Assert.Contains("Label \"Depot two\"\nLabel \"Completed\"", screens[10]);
			// Renaming keeps the completed state and adds no milestone, so the count stays at two.
			Assert.Contains("Label \"Depot two north\"\nLabel \"Completed\"", screens[14]);
			Assert.Contains("Label \"MILESTONES (2)\"", screens[14]);
		}

		[Fact]
		public void TwoSelectedContactsGetAFieldEditedATagAddedAndANoteAdded()
		{
			// Commands 2 to 11 set Title and add a tag on two contacts, 12 to 16 add a note to
			// both, 17 to 26 find and replace text in their emails, 27 to 29 filter by the tag,
			// and 30 to 34 open each contact and its related tab.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap C", "tap E", "tap edit_black_24dp.svg", "tap Edit fields",
				"tap None", "tap Title", "type New value Buyer", "tap Add tag", "type Tag trade fair",
				"tap AutomationId_NavigationBar_Done", "tap C", "tap E", "tap file-document", "type Note Met at the trade fair",
				"tap AutomationId_NavigationBar_Done", "tap C", "tap E", "tap edit_black_24dp.svg", "tap Edit fields", "tap None", "tap Email",
				"tap 2nd radio", "type Value to find nordwind", "type 2nd New value northwind", "tap AutomationId_NavigationBar_Done",
				"tap AutomationId_Filter_Banner_FilterByTags", "tap trade fair", "tap OK",
				"tap Emma Laurent", "tap AutomationId_Details_Tab_Related", "back", "tap Clara Jensen", "tap AutomationId_Details_Tab_Related");

			Assert.Contains("action mode \"2\"", screens[3]);
			// Choosing the second radio switches the email edit to find and replace, which takes a
			// value to find and a new value.
			Assert.Contains("Radio \"checked\"\nLabel \"Find\"", screens[23]);
			Assert.Contains("Clara Jensen", screens[29]);
			Assert.Contains("Emma Laurent", screens[29]);
			Assert.DoesNotContain("David Okafor", screens[29]);
			foreach (var contact in new[] { screens[30], screens[33] })
				Assert.Contains("Label #AutomationId_TextElement_Title \"Title\"\nLabel #AutomationId_TextElement_Value \"Buyer\"", contact);
			// Only the found text is replaced: nordwind becomes northwind inside each address, and
			// the rest of the address is left as it was.
			Assert.Contains("Label \"Email\"\nLabel \"emma@northwind.example\"", screens[30]);
			Assert.Contains("Label \"Email\"\nLabel \"clara@northwind.example\"", screens[33]);
			// The one note added in bulk is listed on each contact's related tab.
			foreach (var related in new[] { screens[31], screens[34] })
				Assert.Contains("Label \"Met at the trade fair\"", related);
		}

		[Fact]
		public void ADateToRememberAndAnAddressWithAPickedCountryReachTheServer()
		{
			// Uses its own server, so contact 1 and organisation 1 can be read after the launcher
			// has saved and quit.
			int port = Programs.FreePort();
			string contact, organisation;
			using (var server = Programs.Server(port))
			{
				// The launcher's output is discarded; only the saved records are checked.
				Programs.Launch(port, Programs.NewFolder(), Programs.SignIn().Concat(new[] { "tap menu", "tap Contacts", "tap Clara Jensen",
					"tap AutomationId_Details_EditButton", "tap Add new date", "type Occasion name Birthday", "tap 2nd off", "tap AutomationId_NavigationBar_Done",
					"tap menu", "tap Organisations", "tap Nordwind Trading", "tap AutomationId_Details_EditButton", "type Street Strandgata 12",
					"tap Denmark", "tap Norway", "tap AutomationId_NavigationBar_Done", "quit" }).ToArray());
				using (var http = Programs.AsAlice(port))
				{
					// Asks for JSON, because the assertions match JSON text.
					http.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
					contact = http.GetStringAsync("/Entities/CONTACT/1/Detail").Result;
					organisation = http.GetStringAsync("/Entities/ORGANISATION/1/Detail").Result;
				}
				server.Kill(true);
			}

			// [^}]* keeps the Birthday match inside the item's first field object; the repeat flag
			// must be true after the second switch, shown as off, was tapped.
			Assert.Matches("\"RENDER_ITEM_TYPE\":\"DATE_TO_REMEMBER\",\"FIELDS\":\\[\\{[^}]*\"STRING_VALUE\":\"Birthday\".*\"SUBVALUE_NAME\":\"REPEAT_YEARLY\",\"BOOLEAN_VALUE\":true", contact);
			Assert.Matches("\"FIELD_ID\":\"ADDRESS_STREET\",\"FIELD_TYPE\":\"TEXT\",\"STRING_VALUE\":\"Strandgata 12\"", organisation);
			// Tapping the current country and then another saves the one picked last.
			Assert.Matches("\"FIELD_ID\":\"ADDRESS_COUNTRY\",\"FIELD_TYPE\":\"TEXT\",\"STRING_VALUE\":\"Norway\"", organisation);
		}

		[Fact]
		public void AContactWithFourDatesToRememberIsNotOfferedAFifthWhenEditedAgain()
		{
			// Four dates are added, with ordinal prefixes naming the second to fourth name fields;
			// command 12 saves and 13 reopens the form.
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap Clara Jensen", "tap AutomationId_Details_EditButton",
				"tap Add new date", "type Occasion name Birthday", "tap Add new date", "type 2nd Occasion name Anniversary", "tap Add new date",
				"type 3rd Occasion name Name day", "tap Add new date", "type 4th Occasion name Founding day", "tap AutomationId_NavigationBar_Done",
				"tap AutomationId_Details_EditButton");

			Assert.Contains("Label #AutomationId_TextElement_Title \"Founding day\"", screens[12]);
			Assert.Contains("Entry \"Founding day\" (Occasion name)", screens[13]);
			// With four dates, the reopened form offers no Add new date button.
			Assert.DoesNotContain("Button \"Add new date\"", screens[13]);
		}

		[Fact]
		public void AContactAliceMakesVisibleToOnlyHerIsNotListedForBruno()
		{
			// Two users share one server, so the second user sees what the first one saved.
			var port = Programs.FreePort();
			using (var server = Programs.Server(port))
			{
				try
				{
					// This output is split but not trimmed: chunk 0 comes before the first prompt
					// and 1 to 5 are sign-in, so alice[11] is Only me and alice[12] is the save.
					var alice = Programs.Launch(port, Programs.NewFolder(), Programs.SignIn().Concat(new[] { "tap menu", "tap AutomationId_NavigationElement_AddButton",
						"type AutomationId_Edit_FIRST_NAME Olga", "type AutomationId_Edit_LAST_NAME Private", "tap Everyone", "tap Only me",
						"tap AutomationId_NavigationBar_Done", "quit" }).ToArray()).Split("\n> ");
					// Counted the same way, bruno[9] is the search for the new contact's first
					// name.
					var bruno = Programs.Launch(port, Programs.NewFolder(), Programs.SignIn("bruno").Concat(new[] { "tap menu", "tap Contacts", "tap search",
						"type search Olga", "quit" }).ToArray()).Split("\n> ");

					Assert.Contains("Pick #AutomationId_ScrollView \"Only me\" (Visibility)", alice[11]);
					Assert.Contains("DetailsPage \"Olga Private\"", alice[12]);
					Assert.Contains("Label #AutomationId_TextElement_Title \"Visibility\"\nLabel #AutomationId_TextElement_Value \"Private\"", alice[12]);
					Assert.Contains("search #search \"Olga\"", bruno[9]);
					// The search text is in the box, but the private contact is not listed for the
					// other user.
					Assert.DoesNotContain("Olga Private", bruno[9]);
				}
				finally
				{
					// Runs in finally so that a failed assertion still stops the server;
					// WaitForExit blocks until the process has ended.
					server.Kill(true);
					server.WaitForExit();
				}
			}
		}
	}
}
