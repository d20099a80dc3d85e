/*
 * Pairs a record type name with a flag saying whether that type may be added.
 */
#region

using System;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class MilestoneAddOption
    {
        [ProtoMember( 1 )]
        public string RECORD_TYPE { get; set; }

        [ProtoMember( 2 )]
        public bool CAN_ADD { get; set; }
    }
}
