using System;
using System.Collections.Generic;
using static NorvoNo.AlrivanServices;
using ProtoBuf;
using System.Threading.Tasks;
using NorvoNo.Reference;

namespace NorvoNo.BL
{
	[Serializable]
	[ProtoContract]
	public class Related
	{
		[ProtoMember(1)] public List<Contact> CONTACTS { get; set; }
		[ProtoMember(2)] public List<Organisation> ORGANISATIONS { get; set; }
		[ProtoMember(3)] public List<Opportunity> OPPORTUNITIES { get; set; }
		[ProtoMember(4)] public List<Project> PROJECTS { get; set; }
		[ProtoMember(5)] public List<Note> NOTES { get; set; }
		[ProtoMember(6)] public List<Event> EVENTS { get; set; }
		[ProtoMember(7)] public List<Email> EMAILS { get; set; }
		[ProtoMember(8)] public List<Task> TASKS { get; set; }
		[ProtoMember(9)] public List<Comment> COMMENTS { get; set; }
		[ProtoMember(10)] public List<FileAttachment> FILE_ATTACHMENTS { get; set; }
		[ProtoMember(12)] public List<Lead> LEADS { get; set; }
		[ProtoMember(13)] public List<CloudFileAttachment> CLOUD_FILE_ATTACHMENTS { get; set; }
		[ProtoMember(14)] public List<GoogleDriveFileAttachment> GOOGLE_DRIVE_FILE_ATTACHMENTS { get; set; }
		[ProtoMember(15)] public List<RelatedEntitySet> ENTITIES { get; set; }
	}


	[Serializable, ProtoContract]
	public class RelatedComment : RelatedItem
	{
		[ProtoMember(1)] public long RECORD_ID { get; set; }
		[ProtoMember(2)] public bool CAN_EDIT { get; set; }
		[ProtoMember(3)] public bool CAN_DELETE { get; set; }
		[ProtoMember(4)] public string BODY { get; set; }
		[ProtoMember(5)] public string AUTHOR { get; set; }
		[ProtoMember(6)] public DateTime DATE_CREATED_UTC { get; set; }
	}

	[Serializable, ProtoContract]
	public class RelatedEmail : RelatedItem
	{
	}

	[Serializable, ProtoContract]
	public class RelatedEntitySet
	{
		[ProtoMember(1)] public string OBJECT_NAME { get; set; }
		[ProtoMember(2)] public List<Entity> ENTITIES { get; set; }
	}

	[Serializable, ProtoContract]
	public class RelatedEvent : RelatedItem
	{
	}

	[Serializable, ProtoContract]
	public class RelatedFileAttachment : RelatedItem
	{
		[ProtoMember(1)] public long RECORD_ID { get; set; }
		[ProtoMember(2)] public bool CAN_EDIT { get; set; }
		[ProtoMember(3)] public bool CAN_DELETE { get; set; }
		[ProtoMember(4)] public string FILE_NAME { get; set; }
		[ProtoMember(5)] public long FILE_SIZE { get; set; }
		[ProtoMember(6)] public string CONTENT_TYPE { get; set; }
		[ProtoMember(7)] public string URL { get; set; }
		[ProtoMember(8)] public string PROVIDER { get; set; }
		[ProtoMember(9)] public long? EMAIL_ID { get; set; }

		[ProtoMember(10)]
		public long? QUOTE_DOCUMENT_ID { get; set; }

		[ProtoMember(11)]
		public string THUMBNAIL_URL { get; set; }

		#region Client Only

		public bool IsQuoteDocument { get { return QUOTE_DOCUMENT_ID.HasValue; } }

		public FileCloudProvider Provider { get { return PROVIDER.ParseEnum(FileCloudProvider.Alrivan); } }

		#endregion //Client Only
#if !WINDOWS_PHONE
		protected override string Title { get { return FILE_NAME; } }
#endif
	}

	[Serializable, ProtoContract]
	public class RelatedLead : RelatedItem
	{
	}

	[Serializable, ProtoContract]
	public class RelatedLink : RelatedItem
	{
		[ProtoMember(1)] public long RECORD_ID { get; set; }
		[ProtoMember(2)] public bool CAN_EDIT { get; set; }
		[ProtoMember(3)] public bool CAN_DELETE { get; set; }
		[ProtoMember(4)] public string IMAGE_URL { get; set; }
		[ProtoMember(5)] public string TITLE { get; set; }
		[ProtoMember(6)] public string ROLE { get; set; }
		[ProtoMember(7)] public string DETAILS { get; set; }
		[ProtoMember(8)] public string LINK_RELATIONSHIP { get; set; }
		[ProtoMember(9)] public long LINK_ID { get; set; }
		[ProtoMember(10)] public string LINK_TYPE { get; set; }
#if !WINDOWS_PHONE
		protected override string Title { get { return TITLE; } }
#endif
	}

	[Serializable, ProtoContract]
	public class RelatedLookup : RelatedItem
	{
		[ProtoMember(1)] public long RECORD_ID { get; set; }
		[ProtoMember(2)] public bool CAN_EDIT { get; set; }
		[ProtoMember(3)] public bool CAN_DELETE { get; set; }
		[ProtoMember(4)] public string TITLE { get; set; }
#if !WINDOWS_PHONE
		protected override string Title { get { return TITLE; } }
#endif
	}

	[Serializable, ProtoContract]
	public class RelatedNote : RelatedItem
	{
		[ProtoMember(1)] public long RECORD_ID { get; set; }
		[ProtoMember(2)] public bool CAN_EDIT { get; set; }
		[ProtoMember(3)] public bool CAN_DELETE { get; set; }
		[ProtoMember(4)] public string TITLE { get; set; }
		[ProtoMember(5)] public string PROVIDER { get; set; }
		[ProtoMember(6)] public string AUTHOR { get; set; }
#if !WINDOWS_PHONE
		protected override string Title { get { return TITLE; } }
#endif
	}

	[Serializable, ProtoContract]
	public class RelatedOpportunityLineItem : RelatedItem
	{
		[ProtoMember(1)]
		public long RECORD_ID { get; set; }

		[ProtoMember(2)]
		public bool CAN_EDIT { get; set; }

		[ProtoMember(3)]
		public bool CAN_DELETE { get; set; }

		[ProtoMember(4)]
		public string PRODUCT_NAME { get; set; }

		[ProtoMember(8)]
		public DateTime? SERVICE_DATE { get; set; }

		[ProtoMember(9)]
		public long OPPORTUNITY_ID { get; set; }

		[ProtoMember(10)]
		public long PRODUCT_ID { get; set; }

		[ProtoMember(11)]
		public string UNIT_PRICE_FORMATTED { get; set; }

		[ProtoMember(12)]
		public string QUANTITY_FORMATTED { get; set; }
	}
}
