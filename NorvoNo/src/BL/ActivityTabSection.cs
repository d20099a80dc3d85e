/*
 * Protobuf section of the activity tab, holding a render id, a label, a total count and the
 * activity items.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class ActivityTabSection : ITabSection
    {
        [ProtoMember(1)]
        public string SECTION_RENDER_ID { get; set; }

        [ProtoMember(2)]
        public string SECTION_LABEL { get; set; }
       
        /// <summary>
        /// Carried apart from ACTIVITIES, so it need not equal that list's Count.
        /// </summary>
        [ProtoMember(3)]
        public int TOTAL_COUNT { get; set; }

        [ProtoMember(4)]
        public List<ActivityItem> ACTIVITIES { get; set; }
    }
}
