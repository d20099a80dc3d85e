/*
 * Protobuf request holding an ALL flag, an explicit list of ListHeader items, and filter, search
 * and show strings.
 */
namespace NorvoNo.BL
{
    using System.Collections.Generic;
    using ProtoBuf;

    [ProtoContract]
    public class RestoreDelete
    {
        [ProtoMember(1)]
        public bool ALL { get; set; }

        [ProtoMember(2)]
        public List<ListHeader> ITEMS { get; set; }

        [ProtoMember(3)]
        public string FILTER { get; set; }

        [ProtoMember(4)]
        public string SEARCH { get; set; }

        [ProtoMember(5)]
        public string SHOW { get; set; }
    }
}
