using System;
using System.IO;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Photo and file jobs followed through the launcher, with the device's pickers giving a small PNG.</summary>
	public class FileJobsTests
	{
		// A 4x4 red PNG, 73 bytes.
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAEElEQVR4nGP4z8AARwzEcQCukw/x0F8jngAAAABJRU5ErkJggg==");

		[Fact]
		public void AFilePickedOnTheRelatedTabUploadsAndListsWithItsNameAndSize()
		{
			var path = Path.Combine(Programs.NewFolder(), "receipt.png");
			File.WriteAllBytes(path, Png);

			var screens = Programs.SignedIn("pick " + path, "tap menu", "tap Contacts", "tap Clara Jensen", "tap AutomationId_Details_Tab_Related",
				"tap add_black_24dp.svg", "tap File", "tap File picker select file", "back", "tap Clara Jensen", "tap AutomationId_Details_Tab_Related",
				"tap receipt.png");

			Assert.Contains("Upload attachment complete", screens[7]);
			Assert.Contains("Label \"receipt.png\"", screens[10]);
			Assert.Contains("FILES (2)", screens[10]);
			Assert.Contains("FileAttachmentDetailsPage", screens[11]);
			Assert.Contains("Label #AutomationId_TextElement_Value \"73 bytes\"", screens[11]);
		}
	}
}
