/*
 * Unit-checks the reference rules for object types: how a link between two types is classified,
 * whether it can be edited, and which title card automation id a type maps to.
 */
using System;
using NorvoNo.Reference;
using Xunit;

namespace NorvoNo.Tests
{
	public class ReferenceRulesTests
	{
		[Fact]
		public void LinkClassificationLetsNarrowerRulesWin()
		{
			Assert.Equal(LinkClassification.Standard, ObjectType.Contact.GetLinkClassification(ObjectType.Organisation));
			Assert.Equal(LinkClassification.Homogenous, ObjectType.Contact.GetLinkClassification(ObjectType.Contact));
			Assert.Equal(LinkClassification.Homogenous, ObjectType.Organisation.GetLinkClassification(ObjectType.Organisation));
			Assert.Equal(LinkClassification.RelatedItem, ObjectType.Project.GetLinkClassification(ObjectType.Task));
			Assert.Equal(LinkClassification.RelatedItem, ObjectType.Email.GetLinkClassification(ObjectType.Contact));
			Assert.Throws<NotImplementedException>(() => ObjectType.Lead.GetLinkClassification(ObjectType.Contact));
		}

		[Fact]
		public void OnlyStandardAndHomogenousLinksAreEditable()
		{
			Assert.True(ObjectType.Contact.GetIsLinkEditable(ObjectType.Contact));
			Assert.True(ObjectType.Opportunity.GetIsLinkEditable(ObjectType.Project));
			Assert.False(ObjectType.Contact.GetIsLinkEditable(ObjectType.Email));
		}

		[Fact]
		public void FileTypesShareTheAttachmentsTitleCard()
		{
			// File and XeroDocument both map to the attachments card; Team has no card and throws.
			Assert.Equal(AutomationIds.TitleCard_Attachments, ObjectType.File.ToTitleCardAutomationId());
			Assert.Equal(AutomationIds.TitleCard_Attachments, ObjectType.XeroDocument.ToTitleCardAutomationId());
			Assert.Equal(AutomationIds.TitleCard_Contacts, ObjectType.Contact.ToTitleCardAutomationId());
			Assert.Throws<NotImplementedException>(() => ObjectType.Team.ToTitleCardAutomationId());
		}
	}
}
