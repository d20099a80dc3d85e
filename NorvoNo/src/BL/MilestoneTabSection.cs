/*
 * One labelled section of a milestone tab together with its milestone items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class MilestoneTabSection : ITabSection
    {
        [ProtoMember( 1 )]
        public string SECTION_RENDER_ID { get; set; }

        [ProtoMember( 2 )]
        public string SECTION_LABEL { get; set; }

        [ProtoMember( 3 )]
        public List<MilestoneItem> MILESTONE_ITEMS { get; set; }

        /// <summary>
        /// Computed from the list and not serialized. It returns 0 when MILESTONE_ITEMS is null.
        /// </summary>
        public int TOTAL_COUNT => MILESTONE_ITEMS?.Count ?? 0;
    }
}
