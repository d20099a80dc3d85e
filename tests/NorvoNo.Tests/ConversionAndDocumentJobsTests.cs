/*
 * Each test signs in, types commands into the launcher and checks the screens it printed, picking
 * each screen by its index. With SignedIn, screens[i] is what the (i+1)th command showed. With
 * Launch's raw output split on the prompt, the screen shown before any command stays at index 0.
 * The tests follow a job through to where its result shows: a record page, the device folder, or a
 * count on the Related tab.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Opportunity conversion, merge documents and notes on a record, followed through the launcher.</summary>
	public class ConversionAndDocumentJobsTests
	{
		[Fact]
		public void AConvertedOpportunityIsWonAndItsProjectTakesItsLinks()
		{
			var screens = Programs.SignedIn("tap menu", "tap Opportunities", "tap Nordwind fleet renewal", "tap Convert to project",
				"type Project name Nordwind fleet project", "tap AutomationId_OpportunityConvert_StateReason", "tap Best price",
				"tap AutomationId_NavigationBar_Done", "tap AutomationId_Details_Tab_Related", "back");

			// Index 7 is the Done on the conversion form, so the project's page opens straight
			// after the conversion is saved.
			Assert.Contains("DetailsPage \"Nordwind fleet project\"", screens[7]);
			Assert.Contains("Label \"Nordwind Trading\"", screens[7]);
			Assert.Contains("Label \"Clara Jensen\"\nLabel \"Decision maker\"", screens[8]);
			Assert.Contains("Label \"Budget approved for Q1.\"", screens[8]);
			Assert.Contains("Label \"Nordwind fleet renewal\"", screens[8]);
			// The back from the project returns to the opportunity, which now shows the Won state
			// and the state reason picked on the form.
			Assert.Contains("Tap #AutomationId_Detail_OPPORTUNITY_STATE\nLabel \"State\"\nLabel \"Won\"", screens[9]);
			Assert.Contains("Label #AutomationId_TextElement_Value \"Best price\"", screens[9]);
		}

		[Fact]
		public void AMergeDocumentForAContactDownloadsWithTheContactsValues()
		{
			var device = Programs.NewFolder();
			var screens = Programs.Launch(Programs.FreePort(), device, Programs.SignIn().Concat(new[] { "tap menu", "tap Contacts", "tap Clara Jensen",
				"tap Generate document", "tap AutomationId_NavigationBar_Done", "quit" }).ToArray()).Split("\n> ");
			// Only .txt files under the device folder's external tree count, and Assert.Single
			// below fails if the download is missing or was written twice.
			var document = Directory.GetFiles(Path.Combine(device, "external"), "*.txt", SearchOption.AllDirectories);

			Assert.Contains("Pick #AutomationId_MergeDocument_Template \"Contact summary\"", screens[9]);
			Assert.Contains("toast: File saved to Downloads.", screens[10]);
			Assert.Contains("Label \"Contact summary - Clara Jensen.txt\"", screens[10]);
			Assert.Equal("Contact summary - Clara Jensen.txt", Path.GetFileName(Assert.Single(document)));
			Assert.Contains("Clara Jensen", File.ReadAllText(document[0]));
			Assert.Contains("Organisation: Nordwind Trading", File.ReadAllText(document[0]));
		}

		[Fact]
		public void ANoteAddedOnTheRelatedTabCountsAndOpensWithItsText()
		{
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap Clara Jensen", "tap AutomationId_Details_Tab_Related",
				"tap add_black_24dp.svg", "tap Note", "type Note Asked for a fleet demo in March.", "tap AutomationId_NavigationBar_Done",
				"tap Asked for a fleet demo in March.");

			// Index 3 is the Related tab before the note is added, so the count going from 1 to 2
			// comes from the new note alone.
			Assert.Contains("NOTES (1)", screens[3]);
			Assert.Contains("NOTES (2)", screens[7]);
			Assert.Contains("DetailsPage \"Asked for a fleet demo in March.\"", screens[8]);
			Assert.Contains("Label #AutomationId_TextElement_Value \"Asked for a fleet demo in March.\"", screens[8]);
		}
	}
}
