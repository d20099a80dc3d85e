/*
 * Reads email-related objects (preview messages, recipients, schedules, tags, templates, template
 * attachments and template groups) out of JSON. Each type is read through a field-reader callback
 * that maps one JSON key to one property and returns false for keys it does not know. A ReadSingle
 * method hands that callback to ReadAllFields for one object, and a ReadListOf method hands it to
 * ReadList for an array. Templates hold attachment lists and groups hold template lists, so these
 * readers call one another to descend into nested data. Types with an InitializeApiResponse
 * overload get that pass only after all their fields are filled.
 */
using System.Collections.Generic;

using NorvoNo.BL;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers
	{
		/// <summary>
		/// Builds an empty message, lets ReadAllFields fill it key by key, then runs the post-read
		/// pass once the object is complete.
		/// </summary>
		public EmailPreviewMessage ReadSingleEmailPreviewMessage()
		{
			EmailPreviewMessage x = new EmailPreviewMessage();
			this.ReadAllFields(x, ReadFieldOfEmailPreviewMessage);
			InitializeApiResponse(x);
			return x;
		}

		/// <summary>
		/// ReadList can return null, so the post-read loop is guarded and the null is passed
		/// straight back to the caller.
		/// </summary>
		public List<EmailPreviewMessage> ReadListOfEmailPreviewMessage()
		{
			List<EmailPreviewMessage> lst = this.ReadList<EmailPreviewMessage>(ReadFieldOfEmailPreviewMessage);
			if (lst != null)
				foreach (EmailPreviewMessage x in lst)
					InitializeApiResponse(x);
			return lst;
		}

		/// <summary>
		/// Has no work to do yet, but every read path for preview messages already calls it, so
		/// logic added here runs for single objects and for list items alike.
		/// </summary>
		private static void InitializeApiResponse(EmailPreviewMessage x)
		{
		}


		/// <summary>
		/// Matching is an ordinal, case-sensitive string switch, so "id" does not hit the "ID"
		/// case. Returning true means the value was consumed here; returning false leaves the
		/// unknown key to ReadAllFields or ReadList.
		/// </summary>
		private bool ReadFieldOfEmailRecipient(string field, EmailRecipient x)
		{
			switch (field)
			{
				case "ID": 
					x.ID = ReadValueLong(); 
					return true;

				case "OBJECT_NAME": 
					x.OBJECT_NAME = ReadValueText(); 
					return true;

				case "DISPLAY_NAME": 
					x.DISPLAY_NAME = ReadValueText(); 
					return true;

				case "EMAIL": 
					x.EMAIL = ReadValueText(); 
					return true;

				// Keys that are not listed return false and leave the recipient unchanged.
				default:
					return false;
			}
		}

		public EmailRecipient ReadSingleEmailRecipient()
		{
			EmailRecipient x = new EmailRecipient();
			this.ReadAllFields(x, ReadFieldOfEmailRecipient);
			return x;
		}

		public List<EmailRecipient> ReadListOfEmailRecipient()
		{
			return this.ReadList<EmailRecipient>(ReadFieldOfEmailRecipient);
		}

		/// <summary>
		/// If a key appears twice, the second assignment replaces the first.
		/// </summary>
		private bool ReadFieldOfEmailSchedule(string field, EmailSchedule x)
		{
			switch (field)
			{
				case "EMAIL_SCHEDULE": 
					x.EMAIL_SCHEDULE = ReadValueText(); 
					return true;

				case "SCHEDULE_DATE_UTC": 
					// Uses the nullable date reader, so SCHEDULE_DATE_UTC can hold null instead of
					// a date.
					x.SCHEDULE_DATE_UTC = ReadValueDateNullable(); 
					return true;

				default:
					return false;
			}
		}

		public EmailSchedule ReadSingleEmailSchedule()
		{
			EmailSchedule x = new EmailSchedule();
			this.ReadAllFields(x, ReadFieldOfEmailSchedule);
			return x;
		}

		public List<EmailSchedule> ReadListOfEmailSchedule()
		{
			return this.ReadList<EmailSchedule>(ReadFieldOfEmailSchedule);
		}

		private bool ReadFieldOfEmailTag(string field, EmailTag x)
		{
			switch (field)
			{
				case "TAG_NAME": 
					x.TAG_NAME = ReadValueText(); 
					return true;

				default:
					return false;
			}
		}

		public EmailTag ReadSingleEmailTag()
		{
			EmailTag x = new EmailTag();
			this.ReadAllFields(x, ReadFieldOfEmailTag);
			return x;
		}

		public List<EmailTag> ReadListOfEmailTag()
		{
			return this.ReadList<EmailTag>(ReadFieldOfEmailTag);
		}

		private bool ReadFieldOfEmailTemplate(string field, EmailTemplate x)
		{
			switch (field)
			{
				case "TEMPLATE_ID": 
					x.TEMPLATE_ID = ReadValueLong(); 
					return true;

				case "NAME": 
					x.NAME = ReadValueText(); 
					return true;

				case "TEMPLATE_SUBJECT": 
					x.TEMPLATE_SUBJECT = ReadValueText(); 
					return true;

				case "TEMPLATE_BODY": 
					x.TEMPLATE_BODY = ReadValueText(); 
					return true;

				// Reads the attachment array recursively through the attachment list reader, so
				// each element goes through ReadFieldOfEmailTemplateFileAttachment.
				case "TEMPLATE_FILE_ATTACHMENTS": 
					x.TEMPLATE_FILE_ATTACHMENTS = ReadListOfEmailTemplateFileAttachment(); 
					return true;

				default:
					return false;
			}
		}

		public EmailTemplate ReadSingleEmailTemplate()
		{
			EmailTemplate x = new EmailTemplate();
			this.ReadAllFields(x, ReadFieldOfEmailTemplate);
			InitializeApiResponse(x);
			return x;
		}

		public List<EmailTemplate> ReadListOfEmailTemplate()
		{
			List<EmailTemplate> lst = this.ReadList<EmailTemplate>(ReadFieldOfEmailTemplate);
			if (lst != null)
				foreach (EmailTemplate x in lst)
					InitializeApiResponse(x);
			return lst;
		}

		/// <summary>
		/// Is called once by ReadListOfEmailTemplate and again by the group overload for the same
		/// templates, so any logic added here must give the same result when run twice.
		/// </summary>
		private static void InitializeApiResponse(EmailTemplate x)
		{
		}


		/// <summary>
		/// FILE_ID and FILE_SIZE are read as long, while the name and content type are read as
		/// text.
		/// </summary>
		private bool ReadFieldOfEmailTemplateFileAttachment(string field, EmailTemplateFileAttachment x)
		{
			switch (field)
			{
				case "FILE_ID": 
					x.FILE_ID = ReadValueLong(); 
					return true;

				case "FILE_NAME": 
					x.FILE_NAME = ReadValueText(); 
					return true;

				case "CONTENT_TYPE": 
					x.CONTENT_TYPE = ReadValueText(); 
					return true;

				case "FILE_SIZE": 
					x.FILE_SIZE = ReadValueLong(); 
					return true;

				default:
					return false;
			}
		}

		public EmailTemplateFileAttachment ReadSingleEmailTemplateFileAttachment()
		{
			EmailTemplateFileAttachment x = new EmailTemplateFileAttachment();
			this.ReadAllFields(x, ReadFieldOfEmailTemplateFileAttachment);
			return x;
		}

		public List<EmailTemplateFileAttachment> ReadListOfEmailTemplateFileAttachment()
		{
			return this.ReadList<EmailTemplateFileAttachment>(ReadFieldOfEmailTemplateFileAttachment);
		}

		private bool ReadFieldOfEmailTemplateGroup(string field, EmailTemplateGroup x)
		{
			switch (field)
			{
				case "GROUP_NAME": 
					x.GROUP_NAME = ReadValueText(); 
					return true;

				case "OBJECT_NAME": 
					x.OBJECT_NAME = ReadValueText(); 
					return true;

				// ReadListOfEmailTemplate already runs the template post-read pass on each item
				// before the list is stored here.
				case "ITEMS": 
					x.ITEMS = ReadListOfEmailTemplate(); 
					return true;

				default:
					return false;
			}
		}

		public EmailTemplateGroup ReadSingleEmailTemplateGroup()
		{
			EmailTemplateGroup x = new EmailTemplateGroup();
			this.ReadAllFields(x, ReadFieldOfEmailTemplateGroup);
			InitializeApiResponse(x);
			return x;
		}

		public List<EmailTemplateGroup> ReadListOfEmailTemplateGroup()
		{
			List<EmailTemplateGroup> lst = this.ReadList<EmailTemplateGroup>(ReadFieldOfEmailTemplateGroup);
			if (lst != null)
				foreach (EmailTemplateGroup x in lst)
					InitializeApiResponse(x);
			return lst;
		}

		/// <summary>
		/// Runs the template pass on each of ITEMS after the group is read, and skips this when
		/// ITEMS is null.
		/// </summary>
		private static void InitializeApiResponse(EmailTemplateGroup x)
		{
			if (x.ITEMS != null)
				foreach (EmailTemplate xx in x.ITEMS)
					InitializeApiResponse(xx);
		}


	}
}
