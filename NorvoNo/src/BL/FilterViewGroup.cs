/*
 * A titled group of saved filter views; ToString returns the group title.
 */
#region

using ProtoBuf;
using System.Collections.Generic;

#endregion

namespace NorvoNo.BL
{
    [ProtoContract]
    public class FilterViewGroup
    {
        [ProtoMember(1)]
        public string GROUP_NAME { get; set; }

        [ProtoMember(2)]
        public List<FilterView> ITEMS { get; set; }

        public override string ToString() {
            return GROUP_NAME;
        }
    }
}
