using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Record jobs followed through the launcher as a person at the phone would.</summary>
	public class RecordJobsTests
	{
		[Fact]
		public void TheTagsFilterNarrowsTheContactList()
		{
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "tap AutomationId_Filter_Banner_FilterByTags", "tap key account", "tap Loc ok");

			Assert.Contains("David Okafor", screens[1]);
			Assert.Contains("TagsFilterPage", screens[2]);
			Assert.Contains("Tags: key account", screens[4]);
			Assert.Contains("Clara Jensen", screens[4]);
			Assert.DoesNotContain("David Okafor", screens[4]);
		}

		[Fact]
		public void ANewContactIsValidatedSavedDeletedAndKeptInTheRecycleBin()
		{
			var screens = Programs.SignedIn("tap menu", "tap AutomationId_NavigationElement_AddButton",
				"type AutomationId_Edit_FIRST_NAME Zoe", "tap AutomationId_NavigationBar_Done", "tap Continue",
				"type AutomationId_Edit_LAST_NAME Quinn", "tap AutomationId_NavigationBar_Done",
				"tap Alrivan delete", "tap Alrivan delete", "tap menu", "tap Contacts", "tap Recycle bin");

			Assert.Contains("Last name is required", screens[3]);
			Assert.Contains("DetailsPage \"Zoe Quinn\"", screens[6]);
			Assert.Contains("[dialog] \"Alrivan delete\"", screens[7]);
			Assert.DoesNotContain("Zoe Quinn", screens[10]);
			Assert.Contains("RecycleBinPage", screens[11]);
			Assert.Contains("Quinn", screens[11]);
		}

		[Fact]
		public void ScrollingTheContactListLoadsItsNextPage()
		{
			var screens = Programs.SignedIn("tap menu", "tap Contacts", "scroll");

			Assert.Contains("more rows below", screens[1]);
			Assert.DoesNotContain("Sample Person 51", screens[1]);
			Assert.Contains("Sample Person 51", screens[2]);
		}
	}
}
