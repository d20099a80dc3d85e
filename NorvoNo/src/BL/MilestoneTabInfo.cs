/*
 * Wraps the list of sections shown on a milestone tab.
 */
#region

using System;
using System.Collections.Generic;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class MilestoneTabInfo
    {
        [ProtoMember( 1 )]
        public List<MilestoneTabSection> SECTIONS { get; set; }
    }
}
