/*
 * Defines two user models. UserLite is a compact user record whose ProtoBuf tags 1 to 8 fix its
 * wire layout. It exposes USER_ID as EntityId, displays as RenderWithAlias or NAME, and checks
 * product types by enum name. UserPermissions holds ObjectPermissions entries, with one getter per
 * object type that picks the first matching entry. After an API load, InitializeApiResponse copies
 * the parent USER_ID into each entry, and GetDefaultUserPermissions builds a fresh set of thirteen
 * default entries.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Reference;
using Newtonsoft.Json;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [LiteEndPoint("Users")]
    public class UserLite : IEntityId
    {
        /// <summary>
        /// Tags are the wire identity of each field, so renumbering them breaks reading data
        /// written with the old numbers.
        /// </summary>
        [ProtoMember(1)]
        public long USER_ID { get; set; }
        [ProtoMember(2)]
        public long CONTACT_ID { get; set; }
        [ProtoMember(3)]
        public string NAME { get; set; }
        [ProtoMember(4)]
        public string EMAIL_ADDRESS { get; set; }
        [ProtoMember(5)]
        public bool ACTIVE { get; set; }
        [ProtoMember(6)]
        public bool IS_QUEUE_USER { get; set; }
        [ProtoMember(7)]
        public string QUEUE_OBJECT_NAME { get; set; }
        [ProtoMember(8)]
        public List<string> PRODUCT_TYPES { get; set; }

        /// <summary>
        /// Maps the generic entity id straight onto USER_ID in both directions, so setting EntityId
        /// changes USER_ID.
        /// </summary>
        public long EntityId
        {
            get { return this.USER_ID; }
            set { this.USER_ID = value; }
        }

        /// <summary>
        /// Users have no text key here, so this always returns null.
        /// </summary>
        public string EntityTextId => null;
        /// <summary>
        /// Has no ProtoMember tag, so ProtoBuf serialization does not carry it, and it must be set
        /// again after deserializing.
        /// </summary>
        public string RenderWithAlias { get; set; }

        /// <summary>
        /// An alias, when set, wins over NAME; an empty alias still counts as set, since only null
        /// falls through to NAME.
        /// </summary>
        public override string ToString()
        {
            return RenderWithAlias ?? this.NAME;
        }

        /// <summary>
        /// Returns false when PRODUCT_TYPES is null or empty. Otherwise the enum's name must match
        /// an entry exactly, because List.Contains uses case-sensitive string equality, so an entry
        /// differing only in case does not match.
        /// </summary>
        public bool HasProductType(AlrivanProductType productType)
        {
            return PRODUCT_TYPES?.Any() == true && PRODUCT_TYPES.Contains(productType.ToString());
        }
    }


    [Serializable, ProtoContract]
    public class UserPermissions : BusinessEntityBase
    {
        [ProtoMember(1), MasterKey]
        public int USER_ID { get; set; }
        /// <summary>
        /// Each entry covers one object type; the getters below read only the first entry per type,
        /// so later duplicates are ignored.
        /// </summary>
        [ProtoMember(3)]
        public List<ObjectPermissions> OBJECT_PERMISSIONS { get; set; }

        /// <summary>
        /// These getters return null when OBJECT_PERMISSIONS is null or has no entry for the type.
        /// JsonIgnore keeps them out of JSON, so only the list itself is written.
        /// </summary>
        [JsonIgnore]
        public ObjectPermissions ContactPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Contact);
        [JsonIgnore]
        public ObjectPermissions EmailPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Email);
        [JsonIgnore]
        public ObjectPermissions LeadPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Lead);
        [JsonIgnore]
        public ObjectPermissions OpportunityPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Opportunity);
        [JsonIgnore]
        public ObjectPermissions OrganisationPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Organisation);
        [JsonIgnore]
        public ObjectPermissions ProjectPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Project);
        [JsonIgnore]
        public ObjectPermissions TaskPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Task);
        [JsonIgnore]
        public ObjectPermissions EventPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Event);
        [JsonIgnore]
        public ObjectPermissions NotePermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Note);
        [JsonIgnore]
        public ObjectPermissions CommentPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.Comment);
        [JsonIgnore]
        public ObjectPermissions FileAttachmentPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.FileAttachment);
        [JsonIgnore]
        public ObjectPermissions CloudHostedFilePermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.CloudFileAttachment);
        [JsonIgnore]
        public ObjectPermissions GoogleDocPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => x.ObjectType == ObjectType.GoogleDriveFileAttachment);
        /// <summary>
        /// Tickets are matched on the OBJECT_TYPE string, ignoring case, rather than on the
        /// ObjectType property used by the getters above.
        /// </summary>
        [JsonIgnore]
        public ObjectPermissions TicketPermissions => OBJECT_PERMISSIONS?.FirstOrDefault(x => string.Equals(x.OBJECT_TYPE, "Ticket", StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// This method is not intended to Initialize any thing that's used in calculating parent calculated fields, for threadsafe initialization.
        /// </summary>
        public void InitializeApiResponse()
        {
            // Does nothing when the list is null; otherwise every entry gets this record's
            // USER_ID, overwriting any value it held.
            if (this.OBJECT_PERMISSIONS != null)
                foreach (var item in this.OBJECT_PERMISSIONS)
                    item.USER_ID = USER_ID;
        }

        public static UserPermissions GetDefaultUserPermissions(int userId)
        {
            // Each call builds a new list, so changing one default instance leaves others
            // untouched. The getters look up entries by type, so the order of entries here does
            // not affect what they return.
            var permission = new UserPermissions
            {
                USER_ID = userId,
                OBJECT_PERMISSIONS = new List<ObjectPermissions>
                {
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Task),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Contact),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Organisation),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Opportunity),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Project),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Lead),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Email),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Event),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Note),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.Comment),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.FileAttachment),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.CloudFileAttachment),
                    ObjectPermissions.GetDefaultObjectPermissions(ObjectType.GoogleDriveFileAttachment)
                }
            };
            return permission;
        }
    }
}
