/*
 * Protobuf contract for the activity tab, giving its sections of activity items together with the
 * add options offered there.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class ActivityTabInfo
    {
        [ProtoMember(1)]
        public List<ActivityTabSection> SECTIONS { get; set; }

        [ProtoMember(2)]
        public List<ActivityAddOption> ADD_OPTIONS { get; set; }
    }
}
