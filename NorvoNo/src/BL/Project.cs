using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.Glider;
using static NorvoNo.AlrivanServices;
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;
using NorvoNo.Tracking;
using ProtoBuf;

namespace NorvoNo.BL
{
	/// <summary>
	/// Business entity representing a record from the Project table.
	/// </summary>
	[Serializable, ProtoContract]
	[EndPoint("Projects")]
	[CrudUserAction(CrudType.Create, UserAction.Project_Create),
	 CrudUserAction(CrudType.Update, UserAction.Project_Update),
	 CrudUserAction(CrudType.Delete, UserAction.Project_Delete)]
	[JsonObject]
	public class Project : BusinessEntityBase, ITagsParent<ProjectTag>, IAssignable,
		IVersionedEntity, IFullSyncableEntity
	{
		/// <summary>
		/// Primary key. Every protobuf field number in this class is part of the wire format, so
		/// numbers must never be reused or renumbered even where declaration order differs from
		/// number order.
		/// </summary>
		[ProtoMember(1), MasterKey] public long PROJECT_ID { get; set; }
		/// <summary>
		/// Alias for PROJECT_ID used by generic entity code. It is kept out of JSON and diffs so
		/// the key is not sent or compared twice.
		/// </summary>
		[JsonIgnore, DiffIgnore] public long EntityId { get { return PROJECT_ID; } set { PROJECT_ID = value; } }
		[ProtoMember(2), Filterable(ResourceName.Name), Sortable, Editable] public string PROJECT_NAME { get; set; }
		[ProtoMember(3), Filterable(ResourceName.Status, MatchingKind = FilterableMatchingKind.Enumeration, LookupsProperty = "ProjectStatus_Localizable"), Editable] public string STATUS { get; set; }
		[ProtoMember(4), Filterable(ResourceName.Details), Editable] public string PROJECT_DETAILS { get; set; }
		[ProtoMember(5)] public long? OPPORTUNITY_ID { get; set; }
		[ProtoMember(6), Filterable(ResourceName.Started), Sortable, Editable] public DateTime? STARTED_DATE { get; set; }
		[ProtoMember(7), Filterable(ResourceName.Completed), Sortable, Editable] public DateTime? COMPLETED_DATE { get; set; }
		[ProtoMember(8)] public string IMAGE_URL { get; set; }
		[ProtoMember(9), ForeignKey(typeof(User)), Filterable(ResourceName.ResponsibleUser), Sortable, Editable] public int? RESPONSIBLE_USER_ID { get; set; }
		[ProtoMember(10), ForeignKey(typeof(User)), Filterable(ResourceName.CreatedByUser), FilterableJoined(typeof(TeamMember), "TEAM_ID"), Sortable] public int OWNER_USER_ID { get; set; }
		[ProtoMember(11), Filterable(ResourceName.DateCreated), Sortable] public DateTime DATE_CREATED_UTC { get; set; }
		[ProtoMember(12), Filterable(ResourceName.DateUpdated), Sortable] public DateTime DATE_UPDATED_UTC { get; set; }
		[ProtoMember(13), ForeignKey(typeof(ProjectCategory)), Filterable(ResourceName.Category), Sortable, Editable] public long? CATEGORY_ID { get; set; }
		[ProtoMember(14), Editable] public long? PIPELINE_ID { get; set; }
		[ProtoMember(15), Editable] public long? STAGE_ID { get; set; }
		/// <summary>
		/// CUSTOMFIELDS, TAGS and LINKS use field numbers 19 to 21 although declared before 16 to
		/// 18. Protobuf identity comes from the number, not the position.
		/// </summary>
		[ProtoMember(19)] public List<Field> CUSTOMFIELDS { get; set; }
		[ProtoMember(20), Editable] public List<ProjectTag> TAGS { get; set; }
		[ProtoMember(21), Editable] public List<Link> LINKS { get; set; }
		[ProtoMember(16), Editable] public string VISIBLE_TO { get; set; }
		[ProtoMember(17), Editable] public long? VISIBLE_TEAM_ID { get; set; }
		[ProtoMember(18), Editable] public string VISIBLE_USER_IDS { get; set; }
		/// <summary>
		/// Excluded from diffs, so changes to the related records alone do not mark the project as
		/// changed.
		/// </summary>
		[ProtoMember(22), DiffIgnore] public Related RELATED { get; set; }

		/// <summary>
		/// Controls whether the authenticated user is able to edit this entity.
		/// </summary>
		[ProtoMember(23)] public bool CAN_EDIT { get; set; }

		/// <summary>
		/// Controls whether the authenticated user is able to delete this entity.
		/// </summary>
		[ProtoMember(24)] public bool CAN_DELETE { get; set; }

		/// <summary>
		/// Identifier of the follow record if the authenticated user follows this entity.
		/// </summary>
		[ProtoMember(25)] public long? FOLLOW_ID { get; set; }

		/// <summary>
		/// Date of last comment, email or event set to completed.
		/// </summary>
		[ProtoMember(26)] public DateTime? LAST_ACTIVITY_DATE_UTC { get; set; }

		/// <summary>
		/// Date of next scheduled pending event.
		/// </summary>
		[ProtoMember(27)] public DateTime? NEXT_ACTIVITY_DATE_UTC { get; set; }
		
		/// <summary>
		/// Metadata for the entity and any related entities contained within it.
		/// </summary>
		[ProtoMember(28)] public List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA { get; set; }

		/// <summary>
		/// Flags if the Edit screen arrangement of this Entity is different from the TagPageTypes Enum 
		/// This information stored in Screen layout matadata table
		/// </summary>
		[ProtoMember(29), Serializer(Ignore = true)] public ScreenLayoutMetadata EDIT_LAYOUT { get; set; }
		
		/// <summary>
		/// Flags if the Detail screen arrangement of this Entity is different from the TagPageTypes Enum
		/// This information stored in Screen layout matadata table
		/// </summary>
		[ProtoMember(30), Serializer(Ignore = true)] public ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }

		/// <summary>
		/// Field 31 is the highest number used so far; new members need a number above it.
		/// </summary>
		[ProtoMember(31)] public string LINK_EMAIL_ADDRESS { get; set; }

		#region Client-Only Properties

		/// <summary>
		/// Kept on the device only. JsonIgnore keeps it out of server payloads, and with no
		/// ProtoMember it is not in the binary form either.
		/// </summary>
		[JsonIgnore, DiffIgnore]
		public DateTime? LAST_FULL_SYNC_DATE_UTC { get; set; }

        #endregion //Client-Only Properties

        #region "ToStringOverides"
        /// <summary>
        /// Null names give an empty string rather than null, and surrounding whitespace is trimmed
        /// for display.
        /// </summary>
        public override string ToString()
		{
			return (PROJECT_NAME != null) ? PROJECT_NAME.Trim() : "";
		}

		/// <summary>
		/// Prepares the custom fields after an API response, passing "PROJECT" as the entity name
		/// for the base class.
		/// </summary>
		public void InitializeApiResponse()
		{
			base.InitializeApiCustomFields(this.CUSTOMFIELDS, "PROJECT");
		}

		#endregion
	}

	/// <summary>
	/// Business entity representing a record from the ProjectCategory table.
	/// </summary>
	[Serializable, ProtoContract]
	[EndPoint("ProjectCategories")]
	public class ProjectCategory : BusinessEntityBase, ICategory, IEntityId
	{
		[ProtoMember(1), MasterKey] public long CATEGORY_ID { get; set; }
		[ProtoMember(2)] public string CATEGORY_NAME { get; set; }
		[ProtoMember(3)] public bool ACTIVE { get; set; }
		[ProtoMember(4)] public string BACKGROUND_COLOR { get; set; }

		#region IEntityId

		/// <summary>
		/// Alias for CATEGORY_ID. Unlike Project.EntityId it is not JsonIgnored, so it is also
		/// serialised to JSON.
		/// </summary>
		public long EntityId { get { return CATEGORY_ID; } set { CATEGORY_ID = value; } }

		#endregion

		#region  "ToStringOverides"

		/// <summary>
		/// Returns null when CATEGORY_NAME is null, unlike Project.ToString.
		/// </summary>
		public override string ToString()
		{
			return CATEGORY_NAME;
		}
		#endregion
	}
	
	/// <summary>
	/// Business entity representing a record from the ProjectTag table.
	/// </summary>
	[ProtoContract, Serializable]
	[JsonObject]
	public class ProjectTag : BusinessEntityBase, ITag, IEntityId
	{
		// Index name must match iOS Index name for cross-platform index rebuilding
		public const string NameObjectIdIndex = "ProjectTag_NameIdIndex";

		#region ITag
		[ProtoMember(1), Filterable(ResourceName.ProjectTag), Searchable] public string TAG_NAME { get; set; }
		#endregion

		/// <summary>
		/// Maps to the inherited ID, not to a member declared here.
		/// </summary>
		[JsonIgnore, DiffIgnore] public long EntityId { get { return ID; } set { ID = value; } }

		/// <summary>
		/// The tag name serves as the text identity, so setting EntityTextId renames the tag.
		/// </summary>
		[JsonIgnore, DiffIgnore] public override string EntityTextId { get { return TAG_NAME; } set { TAG_NAME = value; } }

		#region "ToStringOverides"
		public override string ToString()
		{
			return TAG_NAME;
		}

        #endregion
        #region fkey override
        /// <summary>
        /// Parent link, kept out of JSON and with no ProtoMember. It is not part of any serialised
        /// payload from this class.
        /// </summary>
        [JsonIgnore, ForeignKey(typeof(Project))] public long PROJECT_ID { get; set; }
		[JsonIgnore, DiffIgnore] public long FKEY_PARENT_ID { get { return PROJECT_ID; } set { PROJECT_ID = value; } }
		#endregion
	}


	/// <summary>
	/// Wraps a project with a BulkObject for a separate endpoint. Only Create and Update actions
	/// are declared here, not Delete.
	/// </summary>
	[ProtoContract]
	[EndPoint("ProjectsWithBulkObject")]
	[CrudUserAction(CrudType.Create, UserAction.Project_Create),
		CrudUserAction(CrudType.Update, UserAction.Project_Update)]
	public class ProjectWithBulkObject : IBusinessEntity, IEntityWithBulkObject<Project>
	{

		/// <summary>
		/// Reads and writes through PROJECT, so it throws NullReferenceException if PROJECT has not
		/// been set.
		/// </summary>
		[JsonIgnore] public long ID { get { return PROJECT.ID; } set { PROJECT.ID = value; } }
		[ProtoMember(1)] public Project PROJECT { get; set; }
		[ProtoMember(2)] public BulkObject BULK_OBJECT { get; set; }

		[JsonIgnore] public Project Entity { get { return PROJECT; } set { PROJECT = value; } }
	}
}
