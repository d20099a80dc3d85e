/*
 * Defines the task entity plus its category, related-item link and recurrence-text helper, as
 * properties tagged for protobuf-net, Newtonsoft.Json and the app's own endpoint, filter and diff
 * attributes. The main logic sits in SetNewStatus, which keeps STATUS, COMPLETED and
 * PERCENT_COMPLETE in step, and in FIRST_ORDER, a read-only sort key computed from PRIORITY and
 * DUE_DATE. Several interface members alias the column-style properties (EntityId over TASK_ID,
 * RelatedItemLinks over TASKLINKS, LinkId and ParentId over the TaskLink keys), so writing either
 * name changes the same value. TaskLink rows point back to their task through TASK_ID and count as
 * duplicates only within the same task.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Tracking;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NorvoNo.BL
{
    #region Task

    /// <summary>
    /// Task entity at the Tasks endpoint, with create, update and delete each mapped to its own
    /// user action. Protobuf tag numbers below are not in source order (21, 24, 20, 25, 22) and
    /// skip some values; the tag is what identifies a field on the wire, so an existing number must
    /// not be changed or reused for another property.
    /// </summary>
    [EndPoint("Tasks")]
    [Serializer]
    [CrudUserAction(CrudType.Create, UserAction.Task_Create)]
    [CrudUserAction(CrudType.Update, UserAction.Task_Update)]
    [CrudUserAction(CrudType.Delete, UserAction.Task_Delete)]
    [Serializable]
    [ProtoContract]
    [JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
    public class Task : BusinessEntityBase, IAssignable, IVersionedEntity, IFullSyncableEntity, IFTSIndexable

        , IRelatedItemLinksParent<TaskLink>, IPipelineSubject, IOwnable, IEntityId, IFollowable, IAdvancedSecurable
        , IScreenLayoutMetadataParent, ICustomFieldsParent

    {
        #region Properties
        /// <summary>
        /// Top of the priority scale in FIRST_ORDER: a PRIORITY equal to it gives the smallest key,
        /// and one above it makes the key negative, e.g. 11 gives (10 - 11) * 10 = -10.
        /// </summary>
        private const short MaxPriority = 10;

        [MasterKey]
        [ProtoMember(1)]
        public long TASK_ID
        {
            get;
            set;
        }

        // Implements IEntityId
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId
        {
            // Reads and writes TASK_ID directly, so the interface id and the master key cannot
            // differ.
            get { return TASK_ID; }
            set { TASK_ID = value; }
        }

        [Filterable(ResourceName.Title)]
        [Sortable]
        [ProtoMember(2)]
        [Editable]
        public string TITLE
        {
            get;
            set;
        }

        [ForeignKey(typeof(TaskCategory))]
        [Editable]
        [ProtoMember(3)]
        public long? CATEGORY_ID
        {
            get;
            set;
        }

        /// <summary>
        /// Marked as local time, unlike COMPLETED_DATE_UTC, which is marked UTC; whether a due date
        /// is present also shifts FIRST_ORDER.
        /// </summary>
        [Filterable(ResourceName.DueDate)]
        [Sortable]
        [DateTimeKind(DateTimeKind.Local)]
        [ProtoMember(4)]
        [Editable]
        public DateTime? DUE_DATE
        {
            get;
            set;
        }

        [Filterable(ResourceName.CompletedDate)]
        [Sortable]
        [DateTimeKind(DateTimeKind.Utc)]
        [ProtoMember(5)]
        [Editable]
        public DateTime? COMPLETED_DATE_UTC
        {
            get;
            set;
        }

        [ProtoMember(6)]
        [Editable]
        public bool PUBLICLY_VISIBLE
        {
            get;
            set;
        }

        [Filterable(ResourceName.Completed)]
        [ProtoMember(7)]
        [Editable]
        public bool COMPLETED
        {
            get;
            set;
        }

        [ProtoMember(8)]
        public long? PROJECT_ID
        {
            get;
            set;
        }

        [ProtoMember(9)]
        public long? OPPORTUNITY_ID
        {
            get;
            set;
        }

        [ProtoMember(10)]
        public long? MILESTONE_ID
        {
            get;
            set;
        }

        [ProtoMember(11)]
        [Editable]
        public long? PIPELINE_ID
        {
            get;
            set;
        }

        [ProtoMember(12)]
        [Editable]
        public long? STAGE_ID
        {
            get;
            set;
        }

        [ProtoMember(13)]
        [Editable]
        public string DETAILS
        {
            get;
            set;
        }

        [ProtoMember(14)]
        [Editable]
        public string STATUS
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the text as given, then derives the completion fields from a lower-cased copy.
        /// Null is stored but leaves COMPLETED and PERCENT_COMPLETE as they were. "Completed" in
        /// any casing sets COMPLETED true and PERCENT_COMPLETE to 100; "Not Started" sets COMPLETED
        /// false and clears PERCENT_COMPLETE; any other text, such as "In Progress", sets COMPLETED
        /// false but keeps the current percentage. COMPLETED_DATE_UTC is never touched here.
        /// </summary>
        public void SetNewStatus(string newStatus)
        {
            STATUS = newStatus;
            if (newStatus == null)
                return;
            var status = newStatus.ToLower();
            if (status == "completed")
            {
                COMPLETED = true;
                PERCENT_COMPLETE = 100;
            }
            else
            {
                COMPLETED = false;
                if (status == "not started")
                {
                    PERCENT_COMPLETE = null;
                }
            }
        }

        /// <summary>
        /// Filter values come from the TaskPriority_Localizable lookups; null counts as 0 in
        /// FIRST_ORDER.
        /// </summary>
        [Filterable(ResourceName.Priority, MatchingKind = FilterableMatchingKind.Enumeration, LookupsProperty = "TaskPriority_Localizable")]
        [ProtoMember(15)]
        [Editable]
        public short? PRIORITY
        {
            get;
            set;
        }

        /// <summary>
        /// Sort key (MaxPriority - priority) * 10, plus 1 when there is no due date. Priority 3
        /// with a due date gives (10 - 3) * 10 + 0 = 70; no priority and no due date gives 10 * 10
        /// + 1 = 101. Ascending, higher priority comes first and, at equal priority, dated tasks
        /// precede undated ones. Assignments are discarded, and without a ProtoMember tag it is not
        /// in the protobuf payload.
        /// </summary>
        [DiffIgnore]
        public short FIRST_ORDER
        {
            get { return (short)((MaxPriority - (PRIORITY ?? 0)) * 10 + (DUE_DATE == null ? 1 : 0)); }
            set { }
        }

        [Filterable(ResourceName.Progress)]
        [ProtoMember(16)]
        [Editable]
        public short? PERCENT_COMPLETE
        {
            get;
            set;
        }

        [Filterable(ResourceName.StartDate)]
        [ProtoMember(17)]
        [Editable]
        public DateTime? START_DATE
        {
            get;
            set;
        }

        [ProtoMember(18)]
        public int? ASSIGNED_BY_USER_ID
        {
            get;
            set;
        }

        [ProtoMember(19)]
        public long? PARENT_TASK_ID
        {
            get;
            set;
        }

        [ForeignKey(typeof(User))]
        [Filterable(ResourceName.ResponsibleUser)]
        [ProtoMember(21)]
        [Editable]
        public int? RESPONSIBLE_USER_ID
        {
            get;
            set;
        }

        /// <summary>
        /// Besides its own filter, it can be filtered through TeamMember rows joined on TEAM_ID,
        /// the column that carries the CreatedByUserInTeam filter.
        /// </summary>
        [ForeignKey(typeof(User))]
        [Filterable(ResourceName.CreatedByUser)]
        [FilterableJoined(typeof(TeamMember), "TEAM_ID")]
        [ProtoMember(24)]
        public int OWNER_USER_ID
        {
            get;
            set;
        }

        [ProtoMember(20)]
        [Editable]
        public bool OWNER_VISIBLE
        {
            get;
            set;
        }

        [Filterable(ResourceName.DateCreated)]
        [Sortable]
        [ProtoMember(25)]
        public DateTime DATE_CREATED_UTC
        {
            get;
            set;
        }

        [Filterable(ResourceName.DateUpdated)]
        [Sortable]
        [ProtoMember(26)]
        public DateTime DATE_UPDATED_UTC
        {
            get;
            set;
        }

        [ProtoMember(27)]
        [Editable]
        public DateTime? REMINDER_DATE_UTC
        {
            get;
            set;
        }

        [ProtoMember(22)]
        [Editable]
        public long? ASSIGNED_TEAM_ID
        {
            get;
            set;
        }

        [ProtoMember(29)]
        [Editable]
        public List<TaskLink> TASKLINKS
        {
            get;
            set;
        }

        [DiffIgnore]
        [JsonIgnore]
        public List<TaskLink> RelatedItemLinks
        {
            // Passes the same list reference through both ways, so edits made through either
            // property show in the other.
            get { return TASKLINKS; }
            set { TASKLINKS = value; }
        }

        /// <summary>
        /// Travels in protobuf under tag 30 but is excluded by the app's own Serializer attribute
        /// and from diffs.
        /// </summary>
        [DiffIgnore]
        [ProtoMember(30)]
        [Serializer(Ignore = true)]
        public Related RELATED
        {
            get;
            set;
        }

        [ProtoMember(31)]
        public bool CAN_EDIT
        {
            get;
            set;
        }

        [ProtoMember(32)]
        public bool CAN_DELETE
        {
            get;
            set;
        }

        [ProtoMember(33)]
        public long? FOLLOW_ID
        {
            get;
            set;
        }

        [ProtoMember(34)]
        [Editable]
        public string RECURRENCE
        {
            get;
            set;
        }

        [DiffIgnore]
        [ProtoMember(35)]
        public bool CREATE_TASK_FOR_EACH_TEAM_MEMBER
        {
            get;
            set;
        }

        [ProtoMember(36)]
        public long? EMAIL_ID
        {
            get;
            set;
        }


        /// <summary>
        /// Layout metadata is carried by protobuf but skipped by the app's Serializer;
        /// DETAIL_LAYOUT and CUSTOMFIELDS_METADATA follow the same rule.
        /// </summary>
        [Serializer(Ignore = true)]
        [ProtoMember(37)]
        public ScreenLayoutMetadata EDIT_LAYOUT
        {
            get;
            set;
        }


        [Serializer(Ignore = true)]
        [ProtoMember(38)]
        public ScreenLayoutMetadata DETAIL_LAYOUT
        {
            get;
            set;
        }

        [ProtoMember(40)]
        [Editable]
        public List<Field> CUSTOMFIELDS
        {
            get;
            set;
        }

        [Serializer(Ignore = true)]
        [ProtoMember(41)]
        public List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA
        {
            get;
            set;
        }

        /// <summary>
        /// With JsonIgnore and no ProtoMember tag, neither JSON nor protobuf output carries it;
        /// NOTE_ID below is likewise left out of both.
        /// </summary>
        [DiffIgnore]
        [JsonIgnore]
        public DateTime? LAST_FULL_SYNC_DATE_UTC
        {
            get;
            set;
        }

        [JsonIgnore]
        public long NOTE_ID
        {
            get;
            set;
        }
        #endregion

        #region Methods

        /// <summary>
        /// A null title gives an empty string rather than null; otherwise surrounding whitespace is
        /// trimmed, so "  Call back " prints as "Call back".
        /// </summary>
        public override string ToString()
        {
            return TITLE == null ? string.Empty : TITLE.Trim();
        }

        /// <summary>
        /// Hands CUSTOMFIELDS to the inherited InitializeApiCustomFields along with the entity name
        /// "TASK".
        /// </summary>
        public void InitializeApiResponse()
        {
            InitializeApiCustomFields(CUSTOMFIELDS, "TASK");
        }

        #endregion
    }
    #endregion

    #region TaskCategory

    /// <summary>
    /// Category a Task points to through CATEGORY_ID; EntityId reads and writes CATEGORY_ID, and
    /// ToString returns CATEGORY_NAME, which may be null.
    /// </summary>
    [EndPoint("TaskCategories")]
    [Serializable]
    [ProtoContract]
    public class TaskCategory : BusinessEntityBase, ICategory, IEntityId
    {
        #region Properties
        [MasterKey]
        [ProtoMember(1)]
        public long CATEGORY_ID
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public string CATEGORY_NAME
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public bool ACTIVE
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public string BACKGROUND_COLOR
        {
            get;
            set;
        }

        public long EntityId
        {
            get
            {
                return CATEGORY_ID;
            }
            set
            {
                CATEGORY_ID = value;
            }
        }

        #endregion

        public override string ToString()
        {
            return CATEGORY_NAME;
        }
    }
    #endregion

    #region TaskLink

    /// <summary>
    /// One row linking a task, by TASK_ID, to a related contact, organisation, opportunity, project
    /// or lead through the nullable ids. EntityId and LinkId both alias TASK_LINK_ID and ParentId
    /// aliases TASK_ID, so the interface ids write straight into these two key columns.
    /// </summary>
    [Serializer]
    [Serializable]
    [ProtoContract]
    public class TaskLink : BusinessEntityBase, IRelatedItemLink, IEntityId
    {
        [MasterKey]
        [ProtoMember(1)]
        public long TASK_LINK_ID
        {
            set;
            get;
        }

        // Implements IEntityId
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId
        {
            set { TASK_LINK_ID = value; }
            get { return TASK_LINK_ID; }
        }


        [ForeignKey(typeof(Task))]
        [ProtoMember(2)]
        public long TASK_ID
        {
            set;
            get;
        }


        [ForeignKey(typeof(Contact))]
        [ProtoMember(3)]
        public long? CONTACT_ID
        {
            set;
            get;
        }


        [ForeignKey(typeof(Organisation))]
        [ProtoMember(4)]
        public long? ORGANISATION_ID
        {
            set;
            get;
        }


        [ForeignKey(typeof(Opportunity))]
        [ProtoMember(5)]
        public long? OPPORTUNITY_ID
        {
            set;
            get;
        }


        [ForeignKey(typeof(Project))]
        [ProtoMember(6)]
        public long? PROJECT_ID
        {
            set;
            get;
        }


        [ForeignKey(typeof(Lead))]
        [ProtoMember(7)]
        public long? LEAD_ID
        {
            set;
            get;
        }


        // IRelatedItemLink
        [JsonIgnore]
        public long LinkId
        {
            set
            {
                TASK_LINK_ID = value;
            }
            get
            {
                return TASK_LINK_ID;
            }
        }

        [JsonIgnore]
        public long ParentId
        {
            set
            {
                TASK_ID = value;
            }
            get
            {
                return TASK_ID;
            }
        }

        // IGenericLink -- base on IRelatedItemLink
        public bool IsDuplicate(IGenericLink genericLink)
        {
            // Accepts only another TaskLink; anything else, null included since the is test fails
            // on null, throws ArgumentException. Links are duplicates when the shared
            // IsDuplicateLink check on their ILink view passes and both have the same TASK_ID, so
            // identical links under different tasks are not duplicates.
            if (!(genericLink is TaskLink))
                throw new ArgumentException(string.Format("{0} must be an {1} here.", nameof(genericLink), GetType()));

            var taskLink = genericLink as TaskLink;
            return this.IsDuplicateLink(genericLink as ILink) && TASK_ID == taskLink.TASK_ID;
        }

        /// <summary>
        /// Same test as IsDuplicate, including its ArgumentException for input that is not a
        /// TaskLink.
        /// </summary>
        public bool IsEqualLink(IGenericLink link)
        {
            return IsDuplicate(link);
        }
    }
    #endregion

    #region TaskRecurrence

    public static class TaskRecurrenceExtensions
    {
        /// <summary>
        /// Yields the enum's name upper-cased with the invariant culture, so the text does not vary
        /// with the current culture; a value with no named member comes out as its number.
        /// </summary>
        public static string ToDatabaseString(this TaskRecurrence value)
        {
            return value.ToString().ToUpperInvariant();
        }
    }

    #endregion
}
