using NorvoNo.Glider;
using NorvoNo.Tracking;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
    /// <summary>
    /// Represents a custom object
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("Entities/{0}")]
    [CrudUserAction(CrudType.Create, UserAction.CustomObject_Create)]
    [CrudUserAction(CrudType.Update, UserAction.CustomObject_Update)]
    [CrudUserAction(CrudType.Delete, UserAction.CustomObject_Delete)]
    public class Entity : BusinessEntityBase, IEntityId, IVersionedEntity, ISecurable, IAdvancedSecurable, ICustomFieldsParent, IOwnable, ICreatedBy, IScreenLayoutMetadataParent, IFullSyncableEntity, IBusinessEntity, IFTSIndexable, IEntityWithAvatar, IFollowable
    {
        /// <summary>
        /// Gets/sets the unique id (mapped to standard RECORD_ID field)
        /// </summary>
        [ProtoMember(1)]
        [MasterKey]
        public long RECORD_ID { get; set; }

        /// <summary>
        /// Alias of RECORD_ID kept out of JSON so the id is serialized once. Setting either
        /// property changes both.
        /// </summary>
        [JsonIgnore]
        public long EntityId
        {
            get
            {
                return RECORD_ID;
            }

            set
            {
                RECORD_ID = value;
            }
        }

        /// <summary>
        /// Gets/sets the id for the object type
        /// </summary>
        [ProtoMember(2)]
        public long OBJECT_ID { get; set; }

        /// <summary>
        /// Gets/sets the name (mapped to standard RECORD_NAME field)
        /// </summary>
        [ProtoMember(3)]
        public string RECORD_NAME { get; set; }

        /// <summary>
        /// Gets/sets the id of the current owning user (mapped to standard field OWNER_USER_ID)
        /// </summary>
        [ProtoMember(4)]
        public int OWNER_USER_ID { get; set; }

        /// <summary>
        /// Gets/sets the id of the creating user (mapped to standard field CREATED_USER_ID)
        /// </summary>
        [ProtoMember(5)]
        public int? CREATED_USER_ID { get; set; }

        /// <summary>
        /// Gets/sets the timestamp of when this entity was created
        /// </summary>
        [ProtoMember(6)]
        public DateTime DATE_CREATED_UTC { get; set; }        

        /// <summary>
        /// Gets/sets the timestamp of when this entity was last updated
        /// </summary>
        [ProtoMember(7)]
        public DateTime DATE_UPDATED_UTC { get; set; }

        /// <summary>
        /// Gets/sets the visiblity level of this entity: everyone, owner-and-members, owner-only, nobody, only-their-team
        /// </summary>
        [ProtoMember(8)]
        public string VISIBLE_TO { get; set; }

        /// <summary>
        /// Gets/sets the identifier of the team that can see the record if we run in "restricted sharing" mode and VISIBLE_TO == only-their-team
        /// </summary>
        [ProtoMember(9)]
        public long? VISIBLE_TEAM_ID { get; set; }

        /// <summary>
        /// Gets/sets the list of all users granted visiblity when VISIBLE_TO == restricted
        /// </summary>
        [ProtoMember(10)]
        public string VISIBLE_USER_IDS { get; set; }

        /// <summary>
        /// Indicates if current user has access to update this record, takes sharing, rights, profile, and other factors being equal.
        /// </summary>
        [ProtoMember(11)]
        public bool CAN_EDIT { get; set; }

        /// <summary>
        /// Indicates if current user has access to delete this record, takes sharing, rights, profile, and other factors being equal.
        /// </summary>
        [ProtoMember(12)]
        public bool CAN_DELETE { get; set; }

        /// <summary>
        /// Gets/sets the list of custom fields supported by this entity
        /// </summary>
        [ProtoMember(13)]
        public List<Field> CUSTOMFIELDS { get; set; }

        /// <summary>
        /// Gets/sets the list of custom fields metadata for any lookups active on this entity.
        /// </summary>
        [ProtoMember(14)]
        public List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA { get; set; }

        /// <summary>
        /// Optional layout for the entity edit widget, used for advanced tag layouts.
        /// </summary>
        [ProtoMember(15)]
        public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }

        /// <summary>
        /// Optional layout for the entity detail widget, used for entities such as EMail which have a visbly separate layout.
        /// </summary>
        [ProtoMember(16)]
        public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

        /// <summary>
        /// Gets/sets the list of related items (contacts, organisations, opportunities)
        /// </summary>
        /// <remarks>
        /// It's not serializable since we get related items in a separate API call so that we avoid de-normalizing the DB both in the database and in the API.
        /// </remarks>
        [ProtoMember(17)]
        [DiffIgnore]
        [Serializer(Ignore=true)]
        public Related RELATED { get; set; }

        /// <summary>
        /// Represents the current users follow id that they can set by following this record.
        /// </summary>
        [ProtoMember(18)]
        public long? FOLLOW_ID { get; set; }

        /// <summary>
        /// Represents the entity avatar. The URL source resides in Record Users table along with color. 
        /// </summary>
        [ProtoMember(19)]
        public string IMAGE_URL { get; set; }

        /// <summary>
        /// Gets/sets the date of the last time this entity was successfully fully synced and queued up all its detail fields and tools and custom field descriptions (but not their list of options).
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

        /// <summary>
        /// Intentionally empty hook for the API-response interface; this type needs no post-load
        /// fixups.
        /// </summary>
        public void InitializeApiResponse()
        {
        }

        /// <summary>
        /// The record name is used as display text and may be null.
        /// </summary>
        public override string ToString()
        {
            return RECORD_NAME;
        }
    }
}
