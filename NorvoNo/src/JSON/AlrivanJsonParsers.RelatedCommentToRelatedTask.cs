/*
 * Turns JSON into NorvoNo.BL record objects, one record type at a time, as part of the
 * AlrivanJsonParsers parser. For each type, a ReadFieldOf... callback matches a property name to a
 * typed value reader, ReadSingle... fills one new object through ReadAllFields, and ReadListOf...
 * builds a list through ReadList. Nested arrays are read by calling another ReadListOf... from
 * inside a field callback, so the one shared reader goes into the inner array and comes back to
 * the outer object. Types with child collections then pass through a static InitializeApiResponse
 * overload, which has to run after reading, once those collections are filled.
 */
using System.Collections.Generic;
using NorvoNo.BL;
namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers : JsonParserBase
	{
		/// <summary>
		/// Creates an empty Related and has ReadAllFields fill it in place, handing each property
		/// name to ReadFieldOfRelated. It then walks the filled child collections with
		/// InitializeApiResponse before returning the object.
		/// </summary>
		public Related ReadSingleRelated()
		{
			Related returnResult = new Related();
			ReadAllFields<Related>(returnResult, ReadFieldOfRelated);
			// Runs only after ReadAllFields. Before that the child collections are still unset,
			// and the walk below would find nothing to visit.
			InitializeApiResponse(returnResult);
			return returnResult;
		}

		/// <summary>
		/// Applies the same steps as ReadSingleRelated to each element. The null check lets a null
		/// list from ReadList come back unchanged instead of failing in the loop.
		/// </summary>
		public List<Related> ReadListOfRelated()
		{
			List<Related> returnResult = ReadList<Related>(ReadFieldOfRelated);
			if (returnResult != null)
				foreach (Related x in returnResult)
					InitializeApiResponse(x);
			return returnResult;
		}

		/// <summary>
		/// Visits each of the twelve child collections in turn and calls an InitializeApiResponse
		/// overload on every element. The overload is chosen by the static element type, so each
		/// loop reaches a different method. A null collection is skipped, and an empty one loops
		/// zero times.
		/// </summary>
		static void InitializeApiResponse(Related x)
		{
			if (x.CONTACTS != null)
				foreach (Contact v in x.CONTACTS)
					InitializeApiResponse(v);
			if (x.ORGANISATIONS != null)
				foreach (Organisation v in x.ORGANISATIONS)
					InitializeApiResponse(v);
			if (x.OPPORTUNITIES != null)
				foreach (Opportunity v in x.OPPORTUNITIES)
					InitializeApiResponse(v);
			if (x.PROJECTS != null)
				foreach (Project v in x.PROJECTS)
					InitializeApiResponse(v);
			if (x.NOTES != null)
				foreach (Note v in x.NOTES)
					InitializeApiResponse(v);
			if (x.EVENTS != null)
				foreach (Event v in x.EVENTS)
					InitializeApiResponse(v);
			if (x.EMAILS != null)
				foreach (Email v in x.EMAILS)
					InitializeApiResponse(v);
			if (x.TASKS != null)
				foreach (Task v in x.TASKS)
					InitializeApiResponse(v);
			if (x.COMMENTS != null)
				foreach (Comment v in x.COMMENTS)
					InitializeApiResponse(v);
			if (x.FILE_ATTACHMENTS != null)
				foreach (FileAttachment v in x.FILE_ATTACHMENTS)
					InitializeApiResponse(v);
			if (x.LEADS != null)
				foreach (Lead v in x.LEADS)
					InitializeApiResponse(v);
			// ENTITIES holds RelatedEntitySet groups, so this reaches the overload further down,
			// which in turn walks each group's Entity list. The result is a two-level descent.
			if (x.ENTITIES != null)
				foreach (RelatedEntitySet v in x.ENTITIES)
					InitializeApiResponse(v);
		}

		/// <summary>
		/// Maps one JSON property name to a RelatedComment property. The switch compares names
		/// exactly, so "record_id" would not match "RECORD_ID". Each case reads the value at the
		/// current reader position and returns true to tell ReadAllFields the field was taken.
		/// </summary>
		bool ReadFieldOfRelatedComment(string field, RelatedComment x)
		{
			switch(field)
			{
			// RECORD_ID, CAN_EDIT and CAN_DELETE recur at the head of most record readers here,
			// always as a long and two booleans.
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;
			case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;
			case "BODY":
				x.BODY = ReadValueText();
				return true;
			case "AUTHOR":
				x.AUTHOR = ReadValueText();
				return true;
			case "DATE_CREATED_UTC":
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;
			}
			// Any other name returns false and leaves the value unread here; what happens to it
			// then is up to ReadAllFields.
			return false;
		}

		/// <summary>
		/// Has no InitializeApiResponse step, since nothing read into a RelatedComment is a child
		/// collection.
		/// </summary>
		public RelatedComment ReadSingleRelatedComment()
		{
			RelatedComment returnResult = new RelatedComment();
			ReadAllFields<RelatedComment>(returnResult, ReadFieldOfRelatedComment);
			return returnResult;
		}

		/// <summary>
		/// Returns whatever ReadList builds with ReadFieldOfRelatedComment applied to each
		/// element's properties, with no walk afterwards; a null from ReadList is passed straight
		/// through.
		/// </summary>
		public List<RelatedComment> ReadListOfRelatedComment()
		{
			return ReadList<RelatedComment>(ReadFieldOfRelatedComment);
		}

		/// <summary>
		/// Matches no names, so every property of a RelatedEmail is reported back as unhandled. The
		/// object from ReadSingleRelatedEmail then keeps only what its constructor sets.
		/// ReadFieldOfRelatedEvent, ReadFieldOfRelatedLead and ReadFieldOfRelatedTask below behave
		/// the same way.
		/// </summary>
		bool ReadFieldOfRelatedEmail(string field, RelatedEmail x)
		{
			return false;
		}

		public RelatedEmail ReadSingleRelatedEmail()
		{
			RelatedEmail returnResult = new RelatedEmail();
			ReadAllFields<RelatedEmail>(returnResult, ReadFieldOfRelatedEmail);
			return returnResult;
		}

		public List<RelatedEmail> ReadListOfRelatedEmail()
		{
			return ReadList<RelatedEmail>(ReadFieldOfRelatedEmail);
		}

		/// <summary>
		/// OBJECT_NAME is plain text. ENTITIES is a nested array read by ReadListOfEntity at the
		/// same reader position, so the inner array is consumed before the group's next property.
		/// </summary>
		bool ReadFieldOfRelatedEntitySet(string field, RelatedEntitySet x)
		{
			switch(field)
			{
			case "OBJECT_NAME":
				x.OBJECT_NAME = ReadValueText();
				return true;
			// Calling the list reader from inside the callback is what makes nesting work: the
			// reader is positioned on the array value at this point.
			case "ENTITIES":
				x.ENTITIES = ReadListOfEntity();
				return true;
			}
			return false;
		}

		public RelatedEntitySet ReadSingleRelatedEntitySet()
		{
			RelatedEntitySet returnResult = new RelatedEntitySet();
			ReadAllFields<RelatedEntitySet>(returnResult, ReadFieldOfRelatedEntitySet);
			// Walks the ENTITIES list just filled in. If the group had no ENTITIES property, the
			// list stays null and the walk does nothing.
			InitializeApiResponse(returnResult);
			return returnResult;
		}

		/// <summary>
		/// Same null-tolerant pattern as ReadListOfRelated: each group read is walked, and a null
		/// result is returned as is.
		/// </summary>
		public List<RelatedEntitySet> ReadListOfRelatedEntitySet()
		{
			List<RelatedEntitySet> returnResult = ReadList<RelatedEntitySet>(ReadFieldOfRelatedEntitySet);
			if (returnResult != null)
				foreach (RelatedEntitySet x in returnResult)
					InitializeApiResponse(x);
			return returnResult;
		}

		/// <summary>
		/// Calls the Entity overload on each member of ENTITIES, skipping a null list.
		/// </summary>
		static void InitializeApiResponse(RelatedEntitySet x)
		{
			if (x.ENTITIES != null)
				foreach (Entity v in x.ENTITIES)
					InitializeApiResponse(v);
		}

		bool ReadFieldOfRelatedEvent(string field, RelatedEvent x)
		{
			return false;
		}

		public RelatedEvent ReadSingleRelatedEvent()
		{
			RelatedEvent returnResult = new RelatedEvent();
			ReadAllFields<RelatedEvent>(returnResult, ReadFieldOfRelatedEvent);
			return returnResult;
		}

		public List<RelatedEvent> ReadListOfRelatedEvent()
		{
			return ReadList<RelatedEvent>(ReadFieldOfRelatedEvent);
		}

		/// <summary>
		/// FILE_SIZE is read as a plain long. EMAIL_ID and QUOTE_DOCUMENT_ID go through
		/// ReadValueLongNullable, so only those two are stored as nullable longs on the object.
		/// </summary>
		bool ReadFieldOfRelatedFileAttachment(string field, RelatedFileAttachment x)
		{
			switch(field)
			{
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;
			case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;
			case "FILE_NAME":
				x.FILE_NAME = ReadValueText();
				return true;
			case "FILE_SIZE":
				x.FILE_SIZE = ReadValueLong();
				return true;
			case "CONTENT_TYPE":
				x.CONTENT_TYPE = ReadValueText();
				return true;
			case "URL":
				x.URL = ReadValueText();
				return true;
			case "PROVIDER":
				x.PROVIDER = ReadValueText();
				return true;
			// Uses the nullable reader, unlike RECORD_ID above.
			case "EMAIL_ID":
				x.EMAIL_ID = ReadValueLongNullable();
				return true;
			case "QUOTE_DOCUMENT_ID":
				x.QUOTE_DOCUMENT_ID = ReadValueLongNullable();
				return true;
			case "THUMBNAIL_URL":
				x.THUMBNAIL_URL = ReadValueText();
				return true;
			}
			return false;
		}

		public RelatedFileAttachment ReadSingleRelatedFileAttachment()
		{
			RelatedFileAttachment returnResult = new RelatedFileAttachment();
			ReadAllFields<RelatedFileAttachment>(returnResult, ReadFieldOfRelatedFileAttachment);
			return returnResult;
		}

		public List<RelatedFileAttachment> ReadListOfRelatedFileAttachment()
		{
			return ReadList<RelatedFileAttachment>(ReadFieldOfRelatedFileAttachment);
		}

		bool ReadFieldOfRelatedLead(string field, RelatedLead x)
		{
			return false;
		}

		public RelatedLead ReadSingleRelatedLead()
		{
			RelatedLead returnResult = new RelatedLead();
			ReadAllFields<RelatedLead>(returnResult, ReadFieldOfRelatedLead);
			return returnResult;
		}

		public List<RelatedLead> ReadListOfRelatedLead()
		{
			return ReadList<RelatedLead>(ReadFieldOfRelatedLead);
		}

		/// <summary>
		/// Besides its own RECORD_ID, a link carries LINK_ID, LINK_TYPE and LINK_RELATIONSHIP. The
		/// two ids are read by separate cases and kept in separate properties.
		/// </summary>
		bool ReadFieldOfRelatedLink(string field, RelatedLink x)
		{
			switch(field)
			{
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;
			case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;
			case "IMAGE_URL":
				x.IMAGE_URL = ReadValueText();
				return true;
			case "TITLE":
				x.TITLE = ReadValueText();
				return true;
			case "ROLE":
				x.ROLE = ReadValueText();
				return true;
			case "DETAILS":
				x.DETAILS = ReadValueText();
				return true;
			case "LINK_RELATIONSHIP":
				x.LINK_RELATIONSHIP = ReadValueText();
				return true;
			// LINK_ID is a non-nullable long, read the same way as RECORD_ID.
			case "LINK_ID":
				x.LINK_ID = ReadValueLong();
				return true;
			case "LINK_TYPE":
				x.LINK_TYPE = ReadValueText();
				return true;
			}
			return false;
		}

		public RelatedLink ReadSingleRelatedLink()
		{
			RelatedLink returnResult = new RelatedLink();
			ReadAllFields<RelatedLink>(returnResult, ReadFieldOfRelatedLink);
			return returnResult;
		}

		public List<RelatedLink> ReadListOfRelatedLink()
		{
			return ReadList<RelatedLink>(ReadFieldOfRelatedLink);
		}

		/// <summary>
		/// The smallest record reader here: the shared RECORD_ID, CAN_EDIT and CAN_DELETE trio plus
		/// TITLE. RelatedTabSection uses it for its ENTITIES array.
		/// </summary>
		bool ReadFieldOfRelatedLookup(string field, RelatedLookup x)
		{
			switch(field)
			{
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;
			case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;
			case "TITLE":
				x.TITLE = ReadValueText();
				return true;
			}
			return false;
		}

		public RelatedLookup ReadSingleRelatedLookup()
		{
			RelatedLookup returnResult = new RelatedLookup();
			ReadAllFields<RelatedLookup>(returnResult, ReadFieldOfRelatedLookup);
			return returnResult;
		}

		public List<RelatedLookup> ReadListOfRelatedLookup()
		{
			return ReadList<RelatedLookup>(ReadFieldOfRelatedLookup);
		}

		/// <summary>
		/// After the shared trio, reads TITLE, PROVIDER and AUTHOR as text; any other name returns
		/// false.
		/// </summary>
		bool ReadFieldOfRelatedNote(string field, RelatedNote x)
		{
			switch(field)
			{
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;
			case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;
			case "TITLE":
				x.TITLE = ReadValueText();
				return true;
			case "PROVIDER":
				x.PROVIDER = ReadValueText();
				return true;
			case "AUTHOR":
				x.AUTHOR = ReadValueText();
				return true;
			}
			return false;
		}

		public RelatedNote ReadSingleRelatedNote()
		{
			RelatedNote returnResult = new RelatedNote();
			ReadAllFields<RelatedNote>(returnResult, ReadFieldOfRelatedNote);
			return returnResult;
		}

		public List<RelatedNote> ReadListOfRelatedNote()
		{
			return ReadList<RelatedNote>(ReadFieldOfRelatedNote);
		}

		/// <summary>
		/// Price and quantity arrive as preformatted text (UNIT_PRICE_FORMATTED,
		/// QUANTITY_FORMATTED), so no numeric amount is parsed here. The two ids are plain longs.
		/// </summary>
		bool ReadFieldOfRelatedOpportunityLineItem(string field, RelatedOpportunityLineItem x)
		{
			switch(field)
			{
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;
			case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;
			case "PRODUCT_NAME":
				x.PRODUCT_NAME = ReadValueText();
				return true;
			// Stored as a nullable date, unlike the non-nullable dates read elsewhere in this
			// class.
			case "SERVICE_DATE":
				x.SERVICE_DATE = ReadValueDateNullable();
				return true;
			case "OPPORTUNITY_ID":
				x.OPPORTUNITY_ID = ReadValueLong();
				return true;
			case "PRODUCT_ID":
				x.PRODUCT_ID = ReadValueLong();
				return true;
			case "UNIT_PRICE_FORMATTED":
				x.UNIT_PRICE_FORMATTED = ReadValueText();
				return true;
			case "QUANTITY_FORMATTED":
				x.QUANTITY_FORMATTED = ReadValueText();
				return true;
			}
			return false;
		}

		public RelatedOpportunityLineItem ReadSingleRelatedOpportunityLineItem()
		{
			RelatedOpportunityLineItem returnResult = new RelatedOpportunityLineItem();
			ReadAllFields<RelatedOpportunityLineItem>(returnResult, ReadFieldOfRelatedOpportunityLineItem);
			return returnResult;
		}

		public List<RelatedOpportunityLineItem> ReadListOfRelatedOpportunityLineItem()
		{
			return ReadList<RelatedOpportunityLineItem>(ReadFieldOfRelatedOpportunityLineItem);
		}

		/// <summary>
		/// Follows the opportunity line item reader but is keyed to QUOTE_ID and adds
		/// TOTAL_PRICE_FORMATTED and DISCOUNT_FORMATTED. Every money and quantity value stays as
		/// text.
		/// </summary>
		bool ReadFieldOfRelatedQuotationLineItem(string field, RelatedQuotationLineItem x)
		{
			switch(field)
			{
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;
			case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;
			case "PRODUCT_NAME":
				x.PRODUCT_NAME = ReadValueText();
				return true;
			case "QUOTE_ID":
				x.QUOTE_ID = ReadValueLong();
				return true;
			case "PRODUCT_ID":
				x.PRODUCT_ID = ReadValueLong();
				return true;
			case "UNIT_PRICE_FORMATTED":
				x.UNIT_PRICE_FORMATTED = ReadValueText();
				return true;
			case "TOTAL_PRICE_FORMATTED":
				x.TOTAL_PRICE_FORMATTED = ReadValueText();
				return true;
			case "QUANTITY_FORMATTED":
				x.QUANTITY_FORMATTED = ReadValueText();
				return true;
			case "DISCOUNT_FORMATTED":
				x.DISCOUNT_FORMATTED = ReadValueText();
				return true;
			}
			return false;
		}

		public RelatedQuotationLineItem ReadSingleRelatedQuotationLineItem()
		{
			RelatedQuotationLineItem returnResult = new RelatedQuotationLineItem();
			ReadAllFields<RelatedQuotationLineItem>(returnResult, ReadFieldOfRelatedQuotationLineItem);
			return returnResult;
		}

		public List<RelatedQuotationLineItem> ReadListOfRelatedQuotationLineItem()
		{
			return ReadList<RelatedQuotationLineItem>(ReadFieldOfRelatedQuotationLineItem);
		}

		/// <summary>
		/// Has no RECORD_ID or edit and delete flags. PIPELINE_NAME, STAGE_NAME and
		/// LAST_MODIFIED_USER are text.
		/// </summary>
		bool ReadFieldOfRelatedStageDuration(string field, RelatedStageDuration x)
		{
			switch(field)
			{
			case "PIPELINE_NAME":
				x.PIPELINE_NAME = ReadValueText();
				return true;
			case "STAGE_NAME":
				x.STAGE_NAME = ReadValueText();
				return true;
			// Read as an int, and STAGE_START_DATE below as a non-nullable date.
			case "DAYS_IN_STAGE":
				x.DAYS_IN_STAGE = ReadValueInt();
				return true;
			case "STAGE_START_DATE":
				x.STAGE_START_DATE = ReadValueDate();
				return true;
			case "LAST_MODIFIED_USER":
				x.LAST_MODIFIED_USER = ReadValueText();
				return true;
			}
			return false;
		}

		public RelatedStageDuration ReadSingleRelatedStageDuration()
		{
			RelatedStageDuration returnResult = new RelatedStageDuration();
			ReadAllFields<RelatedStageDuration>(returnResult, ReadFieldOfRelatedStageDuration);
			return returnResult;
		}

		public List<RelatedStageDuration> ReadListOfRelatedStageDuration()
		{
			return ReadList<RelatedStageDuration>(ReadFieldOfRelatedStageDuration);
		}

		/// <summary>
		/// Mixes nullable and plain readers: FORECAST_CLOSE_DATE is a nullable date while
		/// LAST_MODIFIED_DATE is a plain one. The amount and expected revenue stay as formatted
		/// text.
		/// </summary>
		bool ReadFieldOfRelatedStageHistory(string field, RelatedStageHistory x)
		{
			switch(field)
			{
			case "PIPELINE_NAME":
				x.PIPELINE_NAME = ReadValueText();
				return true;
			case "AMOUNT_FORMATTED":
				x.AMOUNT_FORMATTED = ReadValueText();
				return true;
			// Read as a nullable short, the only short in this class.
			case "PROBABILITY":
				x.PROBABILITY = ReadValueShortNullable();
				return true;
			case "EXPECTED_REVENUE_FORMATTED":
				x.EXPECTED_REVENUE_FORMATTED = ReadValueText();
				return true;
			case "FORECAST_CLOSE_DATE":
				x.FORECAST_CLOSE_DATE = ReadValueDateNullable();
				return true;
			case "PIPELINE_STAGE_NAME":
				x.PIPELINE_STAGE_NAME = ReadValueText();
				return true;
			case "LAST_MODIFIED_DATE":
				x.LAST_MODIFIED_DATE = ReadValueDate();
				return true;
			case "LAST_MODIFIED_USER":
				x.LAST_MODIFIED_USER = ReadValueText();
				return true;
			}
			return false;
		}

		public RelatedStageHistory ReadSingleRelatedStageHistory()
		{
			RelatedStageHistory returnResult = new RelatedStageHistory();
			ReadAllFields<RelatedStageHistory>(returnResult, ReadFieldOfRelatedStageHistory);
			return returnResult;
		}

		public List<RelatedStageHistory> ReadListOfRelatedStageHistory()
		{
			return ReadList<RelatedStageHistory>(ReadFieldOfRelatedStageHistory);
		}

		/// <summary>
		/// CHANGED_RECORD_TYPE and CHANGED_RECORD_ID are stored apart from the entry's own
		/// RECORD_ID. CHANGESET_VALUE is kept as raw text and not parsed further here.
		/// </summary>
		bool ReadFieldOfRelatedSystemAuditLog(string field, RelatedSystemAuditLog x)
		{
			switch(field)
			{
			case "RECORD_ID":
				x.RECORD_ID = ReadValueLong();
				return true;
			case "CHANGED_RECORD_TYPE":
				x.CHANGED_RECORD_TYPE = ReadValueText();
				return true;
			case "CHANGED_RECORD_ID":
				x.CHANGED_RECORD_ID = ReadValueLong();
				return true;
			case "DATE_CREATED_UTC":
				x.DATE_CREATED_UTC = ReadValueDate();
				return true;
			case "CHANGESET_VALUE":
				x.CHANGESET_VALUE = ReadValueText();
				return true;
			case "USER_NAME":
				x.USER_NAME = ReadValueText();
				return true;
			case "APPLICATION":
				x.APPLICATION = ReadValueText();
				return true;
			case "OPERATION":
				x.OPERATION = ReadValueText();
				return true;
			case "CAN_EDIT":
				x.CAN_EDIT = ReadValueBoolean();
				return true;
			case "CAN_DELETE":
				x.CAN_DELETE = ReadValueBoolean();
				return true;
			}
			return false;
		}

		public RelatedSystemAuditLog ReadSingleRelatedSystemAuditLog()
		{
			RelatedSystemAuditLog returnResult = new RelatedSystemAuditLog();
			ReadAllFields<RelatedSystemAuditLog>(returnResult, ReadFieldOfRelatedSystemAuditLog);
			return returnResult;
		}

		public List<RelatedSystemAuditLog> ReadListOfRelatedSystemAuditLog()
		{
			return ReadList<RelatedSystemAuditLog>(ReadFieldOfRelatedSystemAuditLog);
		}

		/// <summary>
		/// Only SECTIONS is recognised. It is read as a nested array of RelatedTabSection through
		/// ReadListOfRelatedTabSection, which already runs each section's InitializeApiResponse.
		/// </summary>
		bool ReadFieldOfRelatedTabInfo(string field, RelatedTabInfo x)
		{
			switch(field)
			{
			case "SECTIONS":
				x.SECTIONS = ReadListOfRelatedTabSection();
				return true;
			}
			return false;
		}

		public RelatedTabInfo ReadSingleRelatedTabInfo()
		{
			RelatedTabInfo returnResult = new RelatedTabInfo();
			ReadAllFields<RelatedTabInfo>(returnResult, ReadFieldOfRelatedTabInfo);
			// Passes each section to InitializeApiResponse(RelatedTabSection). That overload is
			// empty, so the object is left as it was read.
			InitializeApiResponse(returnResult);
			return returnResult;
		}

		/// <summary>
		/// Same pattern as ReadListOfRelated, applied to RelatedTabInfo elements.
		/// </summary>
		public List<RelatedTabInfo> ReadListOfRelatedTabInfo()
		{
			List<RelatedTabInfo> returnResult = ReadList<RelatedTabInfo>(ReadFieldOfRelatedTabInfo);
			if (returnResult != null)
				foreach (RelatedTabInfo x in returnResult)
					InitializeApiResponse(x);
			return returnResult;
		}

		/// <summary>
		/// Skips a null SECTIONS list; otherwise it calls the section overload on each entry.
		/// </summary>
		static void InitializeApiResponse(RelatedTabInfo x)
		{
			if (x.SECTIONS != null)
				foreach (RelatedTabSection v in x.SECTIONS)
					InitializeApiResponse(v);
		}

		/// <summary>
		/// Apart from the section's own scalars, most names here start a nested array read by
		/// another ReadListOf... method. CONTACTS, ORGANISATIONS, OPPORTUNITIES, PROJECTS and LEADS
		/// all go through ReadListOfRelatedLink, so those five lists share the RelatedLink shape.
		/// </summary>
		bool ReadFieldOfRelatedTabSection(string field, RelatedTabSection x)
		{
			switch(field)
			{
			case "SECTION_RENDER_ID":
				x.SECTION_RENDER_ID = ReadValueText();
				return true;
			case "SECTION_LABEL":
				x.SECTION_LABEL = ReadValueText();
				return true;
			case "RECORD_TYPE":
				x.RECORD_TYPE = ReadValueText();
				return true;
			case "CAN_ADD":
				x.CAN_ADD = ReadValueBoolean();
				return true;
			case "IS_LOOKUP_RELATIONSHIP":
				x.IS_LOOKUP_RELATIONSHIP = ReadValueBoolean();
				return true;
			case "LOOKUP_FIELD_NAME":
				x.LOOKUP_FIELD_NAME = ReadValueText();
				return true;
			case "TOTAL_COUNT":
				x.TOTAL_COUNT = ReadValueInt();
				return true;
			// Each of these list cases consumes the whole inner array before returning true, which
			// leaves the reader ready for the section's next property.
			case "CONTACTS":
				x.CONTACTS = ReadListOfRelatedLink();
				return true;
			case "ORGANISATIONS":
				x.ORGANISATIONS = ReadListOfRelatedLink();
				return true;
			case "OPPORTUNITIES":
				x.OPPORTUNITIES = ReadListOfRelatedLink();
				return true;
			case "PROJECTS":
				x.PROJECTS = ReadListOfRelatedLink();
				return true;
			case "LEADS":
				x.LEADS = ReadListOfRelatedLink();
				return true;
			case "NOTES":
				x.NOTES = ReadListOfRelatedNote();
				return true;
			case "COMMENTS":
				x.COMMENTS = ReadListOfRelatedComment();
				return true;
			case "FILE_ATTACHMENTS":
				x.FILE_ATTACHMENTS = ReadListOfRelatedFileAttachment();
				return true;
			case "OPPORTUNITY_LINE_ITEMS":
				x.OPPORTUNITY_LINE_ITEMS = ReadListOfRelatedOpportunityLineItem();
				return true;
			case "QUOTE_LINE_ITEMS":
				x.QUOTE_LINE_ITEMS = ReadListOfRelatedQuotationLineItem();
				return true;
			// Here ENTITIES is a list of RelatedLookup. In RelatedEntitySet the same name holds
			// Entity objects. Which reader applies depends only on which type's switch sees the
			// name.
			case "ENTITIES":
				x.ENTITIES = ReadListOfRelatedLookup();
				return true;
			case "STAGE_HISTORY_ITEMS":
				x.STAGE_HISTORY_ITEMS = ReadListOfRelatedStageHistory();
				return true;
			case "STAGE_DURATION_ITEMS":
				x.STAGE_DURATION_ITEMS = ReadListOfRelatedStageDuration();
				return true;
			case "AUDIT_LOGS":
				x.AUDIT_LOGS = ReadListOfRelatedSystemAuditLog();
				return true;
			case "TICKETS":
				x.TICKETS = ReadListOfRelatedTicket();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads one section and then calls the empty overload below.
		/// </summary>
		public RelatedTabSection ReadSingleRelatedTabSection()
		{
			RelatedTabSection returnResult = new RelatedTabSection();
			ReadAllFields<RelatedTabSection>(returnResult, ReadFieldOfRelatedTabSection);
			InitializeApiResponse(returnResult);
			return returnResult;
		}

		public List<RelatedTabSection> ReadListOfRelatedTabSection()
		{
			List<RelatedTabSection> returnResult = ReadList<RelatedTabSection>(ReadFieldOfRelatedTabSection);
			if (returnResult != null)
				foreach (RelatedTabSection x in returnResult)
					InitializeApiResponse(x);
			return returnResult;
		}

		/// <summary>
		/// Empty, so the section lists filled by ReadFieldOfRelatedTabSection get no further walk
		/// after reading.
		/// </summary>
		static void InitializeApiResponse(RelatedTabSection x)
		{
		}

		/// <summary>
		/// Matches no names, so a RelatedTask read here keeps only its constructor state.
		/// </summary>
		bool ReadFieldOfRelatedTask(string field, RelatedTask x)
		{
			return false;
		}

		public RelatedTask ReadSingleRelatedTask()
		{
			RelatedTask returnResult = new RelatedTask();
			ReadAllFields<RelatedTask>(returnResult, ReadFieldOfRelatedTask);
			return returnResult;
		}

		public List<RelatedTask> ReadListOfRelatedTask()
		{
			return ReadList<RelatedTask>(ReadFieldOfRelatedTask);
		}

	}
}
