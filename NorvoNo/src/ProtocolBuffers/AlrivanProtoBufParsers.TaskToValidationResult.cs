/*
 * Builds business objects from protobuf-encoded messages as part of a static partial parser class.
 * Each ReadSingle method creates an empty object, fills it by passing it to
 * AlrivanProtoBufSerializer.Read with the field-reader table held in the matching lazy static
 * field, and returns it typed as object. For some types the reader then runs an
 * InitializeApiResponse overload. That overload walks nested members and collections, copies a
 * parent id onto child items and, for Task and UserPermissions, ends by calling the object's own
 * InitializeApiResponse. Each read dereferences the Value of its table field, so that field has to
 * hold a Lazy before the reader is called, or a NullReferenceException results.
 */
namespace NorvoNo.ProtocolBuffers {
    #region Auto-Generated Code
    #pragma warning disable CS1591
    public static partial class AlrivanProtoBufParsers {
        /// <summary>
        /// Each of these fields holds the per-field read delegates for one type, as consumed by
        /// AlrivanProtoBufSerializer.Read; Lazy builds the array on the first Value access and
        /// hands the same array to later reads.
        /// </summary>
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TaskCategory>[]> TaskCategoryFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TaskLink>[]> TaskLinkFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.Team>[]> TeamFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TeamLite>[]> TeamLiteFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TeamMember>[]> TeamMemberFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TicketComment>[]> TicketCommentFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TicketCommentDetail>[]> TicketCommentDetailFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TicketCsat>[]> TicketCsatFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TicketDetail>[]> TicketDetailFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.TicketType>[]> TicketTypeFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.User>[]> UserFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.UserAnalyticsEvent>[]> UserAnalyticsEventFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.UserAnalyticsEventBatch>[]> UserAnalyticsEventBatchFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.UserLite>[]> UserLiteFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.UserPermissions>[]> UserPermissionsFields;
        public static System.Lazy<ProtoBufReadObjectDelegate<NorvoNo.BL.ValidationResult>[]> ValidationResultFields;

        /// <summary>
        /// Prepares a Task after reading: children and nested parts are handled first, and the
        /// task's own InitializeApiResponse runs last, so it sees links already stamped and nested
        /// parts already prepared. For example, a task with TASK_ID 42 and two links ends with both
        /// links' TASK_ID set to 42.
        /// </summary>
        private static void InitializeApiResponse(NorvoNo.BL.Task x) {
            if ((x.TASKLINKS != null)) {
                foreach (NorvoNo.BL.TaskLink item in x.TASKLINKS) {
                    // Overwrites whatever TASK_ID the link was read with, so every link in the
                    // list carries its parent's id; a null list is skipped and an empty one
                    // changes nothing.
                    item.TASK_ID = x.TASK_ID;
                }
            }
            // The cast to object makes this a plain reference check, bypassing any == operator the
            // member's type may define.
            if (((object)x.RELATED != null)) {
                InitializeApiResponse(x.RELATED);
            }
            if (((object)x.EDIT_LAYOUT != null)) {
                InitializeApiResponse(x.EDIT_LAYOUT);
            }
            if (((object)x.DETAIL_LAYOUT != null)) {
                InitializeApiResponse(x.DETAIL_LAYOUT);
            }
            // Each field-definition entry goes through its own overload one by one; a null list is
            // skipped.
            if ((x.CUSTOMFIELDS_METADATA != null)) {
                foreach (NorvoNo.BL.LookupEntityFieldDefinition item in x.CUSTOMFIELDS_METADATA) {
                    InitializeApiResponse(item);
                }
            }
            x.InitializeApiResponse();
        }

        /// <summary>
        /// Readers like this one return the filled object with no post-read step; whatever the
        /// field table sets is the whole result.
        /// </summary>
        public static object ReadSingleTaskCategory(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TaskCategory result = new NorvoNo.BL.TaskCategory();
            AlrivanProtoBufSerializer.Read(result, TaskCategoryFields.Value, protoReader);
            return result;
        }

        public static object ReadSingleTaskLink(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TaskLink result = new NorvoNo.BL.TaskLink();
            AlrivanProtoBufSerializer.Read(result, TaskLinkFields.Value, protoReader);
            return result;
        }

        /// <summary>
        /// Read first, then fix up, because the team's id and its member list both have to be
        /// filled before the ids can be copied down.
        /// </summary>
        public static object ReadSingleTeam(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.Team result = new NorvoNo.BL.Team();
            AlrivanProtoBufSerializer.Read(result, TeamFields.Value, protoReader);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// Gives each TeamMember the TEAM_ID of the team that contains it, overwriting any value
        /// read for it; unlike the Task overload, no method on the Team itself is called
        /// afterwards.
        /// </summary>
        private static void InitializeApiResponse(NorvoNo.BL.Team x) {
            if ((x.TEAMMEMBERS != null)) {
                foreach (NorvoNo.BL.TeamMember item in x.TEAMMEMBERS) {
                    item.TEAM_ID = x.TEAM_ID;
                }
            }
        }

        public static object ReadSingleTeamLite(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TeamLite result = new NorvoNo.BL.TeamLite();
            AlrivanProtoBufSerializer.Read(result, TeamLiteFields.Value, protoReader);
            return result;
        }

        public static object ReadSingleTeamMember(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TeamMember result = new NorvoNo.BL.TeamMember();
            AlrivanProtoBufSerializer.Read(result, TeamMemberFields.Value, protoReader);
            return result;
        }

        public static object ReadSingleTicketComment(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TicketComment result = new NorvoNo.BL.TicketComment();
            AlrivanProtoBufSerializer.Read(result, TicketCommentFields.Value, protoReader);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// Passes each file attachment to its own overload; the comment itself gets no other
        /// change, and a null list is skipped.
        /// </summary>
        private static void InitializeApiResponse(NorvoNo.BL.TicketComment x) {
            if ((x.FILE_ATTACHMENTS != null)) {
                foreach (NorvoNo.BL.FileAttachment item in x.FILE_ATTACHMENTS) {
                    InitializeApiResponse(item);
                }
            }
        }

        public static object ReadSingleTicketCommentDetail(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TicketCommentDetail result = new NorvoNo.BL.TicketCommentDetail();
            AlrivanProtoBufSerializer.Read(result, TicketCommentDetailFields.Value, protoReader);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// Has no body, so comment details read directly or reached through a TicketDetail are left
        /// exactly as read.
        /// </summary>
        private static void InitializeApiResponse(NorvoNo.BL.TicketCommentDetail x) {
        }

        public static object ReadSingleTicketCsat(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TicketCsat result = new NorvoNo.BL.TicketCsat();
            AlrivanProtoBufSerializer.Read(result, TicketCsatFields.Value, protoReader);
            return result;
        }

        public static object ReadSingleTicketDetail(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TicketDetail result = new NorvoNo.BL.TicketDetail();
            AlrivanProtoBufSerializer.Read(result, TicketDetailFields.Value, protoReader);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// Walks six nested members and then the comment list, each through the overload for its
        /// type; null members are skipped. No id is copied onto children here, and no method on the
        /// TicketDetail itself is called.
        /// </summary>
        private static void InitializeApiResponse(NorvoNo.BL.TicketDetail x) {
            if (((object)x.HEADER_INFO != null)) {
                InitializeApiResponse(x.HEADER_INFO);
            }
            if (((object)x.PRIORITY != null)) {
                InitializeApiResponse(x.PRIORITY);
            }
            if (((object)x.CONTACT != null)) {
                InitializeApiResponse(x.CONTACT);
            }
            if (((object)x.TICKET_STATUS != null)) {
                InitializeApiResponse(x.TICKET_STATUS);
            }
            if (((object)x.TICKET_TYPE != null)) {
                InitializeApiResponse(x.TICKET_TYPE);
            }
            if (((object)x.TAGS != null)) {
                InitializeApiResponse(x.TAGS);
            }
            // Each TicketCommentDetail goes to the empty overload above, so this loop leaves the
            // comments unchanged.
            if ((x.TICKET_COMMENTS != null)) {
                foreach (NorvoNo.BL.TicketCommentDetail item in x.TICKET_COMMENTS) {
                    InitializeApiResponse(item);
                }
            }
        }

        public static object ReadSingleTicketType(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.TicketType result = new NorvoNo.BL.TicketType();
            AlrivanProtoBufSerializer.Read(result, TicketTypeFields.Value, protoReader);
            return result;
        }

        /// <summary>
        /// User gets no post-read step; the object comes back exactly as the field table filled it.
        /// </summary>
        public static object ReadSingleUser(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.User result = new NorvoNo.BL.User();
            AlrivanProtoBufSerializer.Read(result, UserFields.Value, protoReader);
            return result;
        }

        public static object ReadSingleUserAnalyticsEvent(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.UserAnalyticsEvent result = new NorvoNo.BL.UserAnalyticsEvent();
            AlrivanProtoBufSerializer.Read(result, UserAnalyticsEventFields.Value, protoReader);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// Has no body, so each event read directly or reached through a batch is left as read.
        /// </summary>
        private static void InitializeApiResponse(NorvoNo.BL.UserAnalyticsEvent x) {
        }

        public static object ReadSingleUserAnalyticsEventBatch(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.UserAnalyticsEventBatch result = new NorvoNo.BL.UserAnalyticsEventBatch();
            AlrivanProtoBufSerializer.Read(result, UserAnalyticsEventBatchFields.Value, protoReader);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// Passes each event in the batch to the event overload; a null EVENTS list is skipped.
        /// </summary>
        private static void InitializeApiResponse(NorvoNo.BL.UserAnalyticsEventBatch x) {
            if ((x.EVENTS != null)) {
                foreach (NorvoNo.BL.UserAnalyticsEvent item in x.EVENTS) {
                    InitializeApiResponse(item);
                }
            }
        }

        public static object ReadSingleUserLite(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.UserLite result = new NorvoNo.BL.UserLite();
            AlrivanProtoBufSerializer.Read(result, UserLiteFields.Value, protoReader);
            return result;
        }

        public static object ReadSingleUserPermissions(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.UserPermissions result = new NorvoNo.BL.UserPermissions();
            AlrivanProtoBufSerializer.Read(result, UserPermissionsFields.Value, protoReader);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// Same shape as the Task overload: each ObjectPermissions entry is given the USER_ID of
        /// the containing object, overwriting any value read, and only then does the object's own
        /// InitializeApiResponse run. For example, USER_ID 7 with three entries leaves all three
        /// entries holding 7.
        /// </summary>
        private static void InitializeApiResponse(NorvoNo.BL.UserPermissions x) {
            if ((x.OBJECT_PERMISSIONS != null)) {
                foreach (NorvoNo.BL.ObjectPermissions item in x.OBJECT_PERMISSIONS) {
                    item.USER_ID = x.USER_ID;
                }
            }
            x.InitializeApiResponse();
        }

        /// <summary>
        /// Plain reader with no post-read step, like the other ValidationResult-free types above;
        /// the result is whatever the field table filled in.
        /// </summary>
        public static object ReadSingleValidationResult(ProtoBuf.ProtoReader protoReader) {
            NorvoNo.BL.ValidationResult result = new NorvoNo.BL.ValidationResult();
            AlrivanProtoBufSerializer.Read(result, ValidationResultFields.Value, protoReader);
            return result;
        }
    }
    #pragma warning restore CS1591
    #endregion
}
