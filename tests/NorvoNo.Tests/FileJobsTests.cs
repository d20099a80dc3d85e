/*
 * Each test writes the small PNG to a fresh folder and starts with a pick command that names it,
 * so the device's picker and camera give that file. The later commands follow an upload from the
 * Related tab and a business card scan, and the asserts read each command's screen by its index.
 */
using System;
using System.IO;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Photo and file jobs followed through the launcher, with the device's pickers giving a small PNG.</summary>
	public class FileJobsTests
	{
		// A 4x4 red PNG, 73 bytes.
		internal static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAEElEQVR4nGP4z8AARwzEcQCukw/x0F8jngAAAABJRU5ErkJggg==");

		[Fact]
		public void AFilePickedOnTheRelatedTabUploadsAndListsWithItsNameAndSize()
		{
			var path = Path.Combine(Programs.NewFolder(), "receipt.png");
			File.WriteAllBytes(path, Png);

			var screens = Programs.SignedIn("pick " + path, "tap menu", "tap Contacts", "tap Clara Jensen", "tap AutomationId_Details_Tab_Related",
				"tap add_black_24dp.svg", "tap File", "tap Choose file", "back", "tap Clara Jensen", "tap AutomationId_Details_Tab_Related",
				"tap receipt.png");

			// Index 7 is Choose file, where the upload finishes. Going back and reopening the
			// contact then lists the file as the second one.
			Assert.Contains("Upload attachment complete", screens[7]);
			Assert.Contains("Label \"receipt.png\"", screens[10]);
			Assert.Contains("FILES (2)", screens[10]);
			Assert.Contains("FileAttachmentDetailsPage", screens[11]);
			// The size shown has to match the byte count of Png, which is what the picker handed
			// over.
			Assert.Contains("Label #AutomationId_TextElement_Value \"73 bytes\"", screens[11]);
			Assert.Contains("Label #AutomationId_TextElement_Title \"Category\"\nLabel #AutomationId_TextElement_Value \"Images (PNG)\"", screens[11]);
		}

		[Fact]
		public void ABusinessCardScannedFromTheContactsOpensTheNewContactFormThatSaves()
		{
			var path = Path.Combine(Programs.NewFolder(), "card.png");
			File.WriteAllBytes(path, Png);

			var screens = ShellJobsTests.SignedInPaid("pick " + path, "tap menu", "tap Contacts", "tap Scan business card", "tap AutomationId_NavigationBar_Done",
				"type AutomationId_Edit_FIRST_NAME Nina", "type AutomationId_Edit_LAST_NAME Berg", "tap AutomationId_NavigationBar_Done");

			Assert.Contains("BusinessCardScannerPhotoReviewPage", screens[3]);
			Assert.Contains("SubmitBusinessCardsPage", screens[4]);
			// Index 4 is the Done on the photo review, and the contact form opens with the last
			// name empty. That is why the test types both names before saving.
			Assert.Contains("Entry #AutomationId_Edit_LAST_NAME \"\"", screens[4]);
			Assert.Contains("DetailsPage \"Nina Berg\"", screens[7]);
		}
	}
}
