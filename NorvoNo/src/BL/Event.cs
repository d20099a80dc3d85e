/*
 * Holds one scheduled event record with its title, location, details, UTC start and end times,
 * all-day flag, reminder state, owner and timestamps. It also carries links to other records as
 * EventLink items and its custom field values. The class attributes bind it to the "Events"
 * endpoint and map create, edit and delete to their event user actions. Every persisted member
 * carries a fixed protobuf tag, so tag numbers must not be reused or renumbered without breaking
 * existing serialized data.
 */
#region

using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Tracking;
using Newtonsoft.Json;
using ProtoBuf;
using System.Collections.Generic;
using System;

#endregion

namespace NorvoNo.BL
{
    [EndPoint("Events")]
    [CrudUserAction(CrudType.Create, UserAction.Event_Create)]
    [CrudUserAction(CrudType.Update, UserAction.Event_Edit)]
    [CrudUserAction(CrudType.Delete, UserAction.Event_Delete)]
    [ProtoContract]
    [JsonObject]
    [Serializable]
    public class Event : BusinessEntityBase, IVersionedEntity, IFullSyncableEntity, IRelatedItemLinksParent<EventLink>, IOwnable, IEntityId, IAdvancedSecurable, IScreenLayoutMetadataParent, ICustomFieldsParent
    {
        [ProtoMember(1)]
        [MasterKey]
        public long EVENT_ID { get; set; }

        /// <summary>
        /// Alias for EVENT_ID for code written against IEntityId; it is kept out of JSON so the key
        /// is not emitted twice.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId {
            get { return EVENT_ID; }
            set { EVENT_ID = value; }
        }

        [Filterable(ResourceName.Title)]
        [Sortable]
        [Editable]
        [ProtoMember(2)]
        public string TITLE { get; set; }

        [Filterable(ResourceName.Location)]
        [Editable]
        [ProtoMember(3)]
        public string LOCATION { get; set; }

        [Filterable(ResourceName.Details)]
        [Editable]
        [ProtoMember(4)]
        public string DETAILS { get; set; }

        [Filterable(ResourceName.EventStartDate)]
        [Sortable]
        [Editable]
        [ProtoMember(5)]
        public DateTime START_DATE_UTC { get; set; }

        [Filterable(ResourceName.EventEndDate)]
        [Sortable]
        [Editable]
        [ProtoMember(6)]
        public DateTime END_DATE_UTC { get; set; }

        [Filterable(ResourceName.AllDay)]
        [Editable]
        [ProtoMember(7)]
        public bool ALL_DAY { get; set; }

        [Editable]
        [ProtoMember(8)]
        public bool PUBLICLY_VISIBLE { get; set; }

        [Editable]
        [ProtoMember(9)]
        public DateTime? REMINDER_DATE_UTC { get; set; }

        [Editable]
        [ProtoMember(10)]
        public bool REMINDER_SENT { get; set; }

        [Editable]
        [ProtoMember(11)]
        public List<EventLink> EVENTLINKS { get; set; }

        /// <summary>
        /// Exposes EVENTLINKS under the name the related-links parent interface expects; both names
        /// read and write the same list, so the list may be null when EVENTLINKS is unset.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public List<EventLink> RelatedItemLinks {
            get { return EVENTLINKS; }
            set { EVENTLINKS = value; }
        }

        /// <summary>
        /// Owner is an int user key, while the event and its links use long keys; filtering by team
        /// goes through TeamMember's TEAM_ID.
        /// </summary>
        [Filterable(ResourceName.CreatedByUser)]
        [FilterableJoined(typeof(TeamMember), "TEAM_ID")]
        [ForeignKey(typeof(User))]
        [ProtoMember(12)]
        public int OWNER_USER_ID { get; set; }

        [Filterable(ResourceName.DateCreated)]
        [Sortable]
        [ProtoMember(13)]
        public DateTime DATE_CREATED_UTC { get; set; }

        [Filterable(ResourceName.DateUpdated)]
        [Sortable]
        [ProtoMember(14)]
        public DateTime DATE_UPDATED_UTC { get; set; }

        [DiffIgnore]
        [ProtoMember(15)]
        public Related RELATED { get; set; }

        [ProtoMember(16)]
        public bool CAN_EDIT { get; set; }

        [ProtoMember(17)]
        public bool CAN_DELETE { get; set; }

        /// <summary>
        /// Has no protobuf tag and is JSON-ignored, so this sync timestamp exists only on the
        /// in-memory object and is lost in both serialized forms.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

        /// <summary>
        /// Layout metadata still travels in protobuf through its tag but is marked for the
        /// Serializer attribute to ignore.
        /// </summary>
        [Serializer(Ignore = true)]
        [ProtoMember(18)]
        public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }

        [Serializer(Ignore = true)]
        [ProtoMember(19)]
        public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

        /// <summary>
        /// Custom field values are editable like the built-in columns; their definitions arrive
        /// separately in CUSTOMFIELDS_METADATA.
        /// </summary>
        [Editable]
        [ProtoMember(20)]
        public List<Field> CUSTOMFIELDS { get; set; }

        [Serializer(Ignore = true)]
        [ProtoMember(21)]
        public List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA { get; set; }

        /// <summary>
        /// Returns the title, which may be null when TITLE was never set.
        /// </summary>
        public override string ToString()
        {
            return TITLE;
        }

        /// <summary>
        /// Passes the custom field list to the base helper with the "EVENT" object key.
        /// </summary>
        public void InitializeApiResponse()
        {
            InitializeApiCustomFields(CUSTOMFIELDS, "EVENT");
        }
    }
}
