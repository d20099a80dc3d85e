/*
 * Describes a file kept with a cloud storage provider and attached to the record named by
 * RECORD_TYPE and RECORD_ID, exchanged through the CloudFileAttachments endpoint as protobuf or
 * JSON. EntityId aliases FILE_ID so that generic entity code can read and write the key.
 */
using System;
using Newtonsoft.Json;
using ProtoBuf;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;

namespace NorvoNo.BL
{
    [Serializable]
    [EndPoint("CloudFileAttachments")]
    [ProtoContract]
	[JsonObject(MemberSerialization.OptOut)]
	public class CloudFileAttachment : BusinessEntityBase, IAttachment, IAdvancedSecurable
    {
        [ProtoMember(1)]
        [MasterKey]
        public long   FILE_ID             { get; set; }

        /// <summary>
        /// JsonIgnore stops the key from being written to JSON a second time under another name.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
		public long EntityId
		{
			get { return FILE_ID; }
			set { FILE_ID = value;  }
		}

		[ProtoMember(2)]
        public string CLOUD_PROVIDER { get; set; }

		[ProtoMember(3)]
        public string FILE_NAME      { get; set; }

		[ProtoMember(4)]
        public string URL { get; set; }

		[ProtoMember(10)]
        public int    OWNER_USER_ID  { get; set; }
		
        [ProtoMember(11)]
        public DateTime DATE_CREATED_UTC { get; set; }

        /// <summary>
        /// Always returns DATE_CREATED_UTC and discards any value assigned to it, so an attachment
        /// reports no update time separate from its creation time.
        /// </summary>
        public DateTime DATE_UPDATED_UTC
        {
            get { return DATE_CREATED_UTC; }
            set { }
        }

		[ProtoMember(12)]
        public bool CAN_EDIT { get; set; }

		[ProtoMember(13)]
        public bool CAN_DELETE { get; set; }

		[ProtoMember(14)]
        public string RECORD_TYPE { get; set; }

		[ProtoMember(15)]
        public long RECORD_ID { get; set; }

        [ProtoMember(16)]
		public string AUTHOR { get; set; }
    }
}
