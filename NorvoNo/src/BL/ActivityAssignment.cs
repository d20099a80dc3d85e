/*
 * Protobuf contract linking one activity id to an optional responsible user and an optional team.
 * Null leaves either one unset.
 */
using ProtoBuf;

namespace NorvoNo.BL
{
    [ProtoContract]
    public class ActivityAssignment
    {
        [ProtoMember(1)]
        public long ACTIVITY_ID { get; set; }

        [ProtoMember(2)]
        public int? RESPONSIBLE_USER_ID { get; set; }

        [ProtoMember(3)]
        public long? ASSIGNED_TEAM_ID { get; set; }
    }
}
