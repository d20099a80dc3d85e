/*
 * Describes a file attached to another record: name, content type, size, category, owner,
 * timestamps, permission flags, the parent record's type and id, and URL or storage location.
 * RawBytes, CachedFilePath and LocalFileGuid hold local file state. They have no protobuf tag and
 * are not JSON-ignored, so they appear in JSON but not in protobuf. The file key is mirrored into
 * the base ID on every write.
 */
#region

using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

#endregion

namespace NorvoNo.BL
{
    [EndPoint("FileAttachments")]
    [ProtoContract]
    [JsonObject]
    [Serializable]
    public class FileAttachment: BusinessEntityBase, IAttachment, ICompositeRecordKey, IVersionedEntity, IOwnable, IAdvancedSecurable, IEntityId
    {
        /// <summary>
        /// Type names of the record kinds listed as classic parents, built from typeof so they
        /// follow class renames.
        /// </summary>
        public static readonly List<string> ClassicParentObjectNames =
                                                new List<string>
                                                {
                                                    typeof(Contact).Name,
                                                    typeof(Organisation).Name,
                                                    typeof(Lead).Name,
                                                    typeof(Opportunity).Name,
                                                    typeof(Project).Name,
                                                    typeof(Email).Name,
                                                    typeof(Note).Name,
                                                    typeof(Comment).Name
                                                };

        /// <summary>
        /// Writes go to the private backing field and to the base ID together, so both keys always
        /// match after assignment.
        /// </summary>
        [ProtoMember(1)]
        [MasterKey]
        public long FILE_ID
        {
            get { return file_id; }
            set { file_id = value; ID = value; }
        }

        /// <summary>
        /// Routes through FILE_ID, so setting the entity id also updates the base ID.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId {
            get { return FILE_ID; }
            set { FILE_ID = value; }
        }

        /// <summary>
        /// File content held in memory; kept out of diffs because arrays would compare by reference
        /// or be too large.
        /// </summary>
        [DiffIgnore]
        public byte[] RawBytes { get; set; }

        [DiffIgnore]
        public string CachedFilePath { get; set; }

        [DiffIgnore]
        public Guid? LocalFileGuid { get; set; }

        [Filterable(ResourceName.Name)]
        [ProtoMember(2)]
        public string FILE_NAME { get; set; }

        [ProtoMember(3)]
        public string CONTENT_TYPE { get; set; }

        [ProtoMember(4)]
        public long FILE_SIZE { get; set; }

        [ProtoMember(5)]
        public long? FILE_CATEGORY_ID { get; set; }

        [ProtoMember(6)]
        public int OWNER_USER_ID { get; set; }

        [Sortable]
        [Filterable(ResourceName.DateCreated)]
        [ProtoMember(7)]
        public DateTime DATE_CREATED_UTC { get; set; }

        [Sortable]
        [Filterable(ResourceName.DateUpdated)]
        [ProtoMember(8)]
        public DateTime DATE_UPDATED_UTC { get; set; }

        [ProtoMember(9)]
        public string URL { get; set; }

        [ProtoMember(21)]
        public bool CAN_EDIT { get; set; }

        [ProtoMember(22)]
        public bool CAN_DELETE { get; set; }

        [ProtoMember(23)]
        public string DESCRIPTION { get; set; }

        /// <summary>
        /// Together with RECORD_ID this names the parent record, by type name and key, that the
        /// file belongs to.
        /// </summary>
        [ProtoMember(24)]
        public string RECORD_TYPE { get; set; }

        [ProtoMember(25)]
        public long RECORD_ID { get; set; }

        [ProtoMember(26)]
        public string AUTHOR { get; set; }

        [ProtoMember(27)]
        public string FILE_CATEGORY { get; set; }

        [ProtoMember(28)]
        public S3Url S3_URL { get; set; }

        public override string ToString()
        {
            return FILE_NAME;
        }

        /// <summary>
        /// Backing store for FILE_ID, kept separate so the setter can copy the value into ID.
        /// </summary>
        private long file_id;
    }
}
