/*
 * Protobuf contract served by the "IncrementalUpdateStats" endpoint. One flag per kind of data
 * says whether it has updates, and a list names the entities with updates. A local Date is not
 * serialized.
 */
using NorvoNo.Glider;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [ProtoContract]
    [EndPoint("IncrementalUpdateStats")]
    public class IncrementalUpdateStats
    {
        /// <summary>
        /// Initializers start every flag true except HAS_NOTIFICATIONS. A freshly built instance
        /// therefore reports updates for almost everything until set otherwise.
        /// </summary>
        [ProtoMember(1)]
        public bool HAS_COMMENTS { get; set; } = true;

        [ProtoMember(2)]
        public bool HAS_CONTACTS { get; set; } = true;

        [ProtoMember(3)]
        public bool HAS_EMAILS { get; set; } = true;

        [ProtoMember(4)]
        public bool HAS_EVENTS { get; set; } = true;

        [ProtoMember(5)]
        public bool HAS_FILE_ATTACHMENTS { get; set; } = true;

        [ProtoMember(6)]
        public bool HAS_LEADS { get; set; } = true;

        [ProtoMember(7)]
        public bool HAS_NOTES { get; set; } = true;

        [ProtoMember(8)]
        public bool HAS_OPPORTUNITIES { get; set; } = true;

        [ProtoMember(9)]
        public bool HAS_ORGANISATIONS { get; set; } = true;

        [ProtoMember(10)]
        public bool HAS_PROJECTS { get; set; } = true;

        [ProtoMember(11)]
        public bool HAS_TASKS { get; set; } = true;

        [ProtoMember(12)]
        public bool HAS_FOLLOWS { get; set; } = true;

        [ProtoMember(13)]
        public bool HAS_CLOUD_FILE_ATTACHMENTS { get; set; } = true;

        [ProtoMember(14)]
        public bool HAS_GOOGLE_DRIVE_FILE_ATTACHMENTS { get; set; } = true;

        /// <summary>
        /// The only flag that starts false.
        /// </summary>
        [ProtoMember(15)]
        public bool HAS_NOTIFICATIONS { get; set; } = false;

        [ProtoMember(16)]
        public List<string> ENTITIES_WITH_UPDATES { get; set; }

        /// <summary>
        /// Has no ProtoMember attribute, so it is never written to or read from the protobuf
        /// message.
        /// </summary>
        public DateTime? Date { get; set; }
    }
}
