/*
 * Protobuf entity for one activity inside an activity set. It holds the activity's text, type and
 * category, reminder settings and visibility. Owner and responsible user, or a team, say who it
 * belongs to. Days of the week can be skipped, and offsets place the due date and event relative
 * to a start or end. ForeignKey attributes tie it to its parent ActivitySet, a TaskCategory and
 * User rows.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class ActivitySetActivity : BusinessEntityBase, IOwnable
    {
        [MasterKey, ProtoMember(1)]
        public Int64 ACTIVITY_ID { get; set; }

        /// <summary>
        /// Must hold the ACTIVITYSET_ID of the set whose ACTIVITIES list contains this row.
        /// </summary>
        [ForeignKey(typeof(ActivitySet))]
        [ProtoMember(2)]
        public Int64 ACTIVITYSET_ID { get; set; }

        [ProtoMember(3)]
        public string ACTIVITY_NAME { get; set; }

        [ProtoMember(4)]
        public string ACTIVITY_DETAILS { get; set; }

        [ProtoMember(5)]
        public string ACTIVITY_TYPE { get; set; }

        [ForeignKey(typeof(TaskCategory))]
        [ProtoMember(6)]
        public Int64? CATEGORY_ID { get; set; }

        [ProtoMember(7)]
        public bool REMINDER { get; set; }

        /// <summary>
        /// Nullable, so no value means no day count. The REMINDER flag separately says whether a
        /// reminder is wanted.
        /// </summary>
        [ProtoMember(8)]
        public int? REMINDER_DAYS_BEFORE_DUE { get; set; }

        /// <summary>
        /// A plain string. Its format is not checked here.
        /// </summary>
        [ProtoMember(9)]
        public string REMINDER_TIME { get; set; }

        [ProtoMember(10)]
        public bool PUBLICLY_VISIBLE { get; set; }

        [ProtoMember(11)]
        public bool OWNER_VISIBLE { get; set; }

        [ForeignKey(typeof(User))]
        [ProtoMember(12)]
        public Int32 OWNER_USER_ID { get; set; }

        [ForeignKey(typeof(User))]
        [ProtoMember(13)]
        public Int32? RESPONSIBLE_USER_ID { get; set; }

        /// <summary>
        /// Unlike the user ids above, this id carries no ForeignKey attribute.
        /// </summary>
        [ProtoMember(14)]
        public Int64? ASSIGNED_TEAM_ID { get; set; }

        /// <summary>
        /// Seven independent skip flags, one per weekday, from Sunday (tag 15) to Saturday (tag
        /// 21).
        /// </summary>
        [ProtoMember(15)]
        public bool SKIP_SUN { get; set; }

        [ProtoMember(16)]
        public bool SKIP_MON { get; set; }

        [ProtoMember(17)]
        public bool SKIP_TUE { get; set; }

        [ProtoMember(18)]
        public bool SKIP_WED { get; set; }

        [ProtoMember(19)]
        public bool SKIP_THU { get; set; }

        [ProtoMember(20)]
        public bool SKIP_FRI { get; set; }

        [ProtoMember(21)]
        public bool SKIP_SAT { get; set; }

        /// <summary>
        /// Four nullable day offsets, each measured either after a start or before an end. A null
        /// offset is omitted when serialized.
        /// </summary>
        [ProtoMember(22)]
        public int? DUE_DAYS_AFTER_START { get; set; }

        [ProtoMember(23)]
        public int? DUE_DAYS_BEFORE_END { get; set; }

        [ProtoMember(24)]
        public int? EVENT_DAYS_AFTER_START { get; set; }

        [ProtoMember(25)]
        public int? EVENT_DAYS_BEFORE_END { get; set; }

        [ProtoMember(26)]
        public string EVENT_TIME { get; set; }

        [ProtoMember(27)]
        public bool? ALL_DAY { get; set; }

        /// <summary>
        /// Nullable like ALL_DAY, so an activity can carry neither a duration nor an all-day
        /// setting.
        /// </summary>
        [ProtoMember(28)]
        public int? DURATION { get; set; }

        [ProtoMember(29)]
        public bool CAN_CHANGE_DUE_DATE { get; set; }

        [ProtoMember(30)]
        public bool ASSIGN_DUE_DATE_WHEN_APPLIED { get; set; }
    }
}
