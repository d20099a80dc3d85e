/*
 * Holds eight per-record-type owner-only visibility flags, each a plain boolean that protobuf
 * serializes under its own field number; nothing in the class reads or combines them.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
	[ProtoContract]
	[Serializable]
	public class DefaultItemVisibilitySettings
	{
		#region Properties

        /// <summary>
        /// Each ProtoMember number fixes the wire tag, so renumbering or reusing one breaks
        /// previously serialized data.
        /// </summary>
        [ProtoMember(1)]
        public bool TASKS_VISIBLE_OWNER_ONLY { get; set; }

        [ProtoMember(2)]
        public bool CONTACTS_VISIBLE_OWNER_ONLY { get; set; }

        [ProtoMember(3)]
        public bool ORGANIZATIONS_VISIBLE_OWNER_ONLY { get; set; }

        [ProtoMember(4)]
        public bool PROJECTS_VISIBLE_OWNER_ONLY { get; set; }

        [ProtoMember(5)]
        public bool OPPORTUNITIES_VISIBLE_OWNER_ONLY { get; set; }

        [ProtoMember(6)]
        public bool NOTES_VISIBLE_OWNER_ONLY { get; set; }

        [ProtoMember(7)]
        public bool LEADS_VISIBLE_OWNER_ONLY { get; set; }

        [ProtoMember(8)]
        public bool EVENTS_VISIBLE_OWNER_ONLY { get; set; }
        #endregion
    }
}
