/*
 * Protobuf support macro with name, description, category and sort order. ID satisfies
 * IBusinessEntity as an alias of MACRO_ID; it has no ProtoMember, so only MACRO_ID goes over the
 * wire, and setting either changes both.
 */
namespace NorvoNo.BL
{
    using System;
    using NorvoNo.BL.Contracts;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class SupportMacro : IBusinessEntity
    {
        [ProtoMember(1)]
        public long MACRO_ID { get; set; }

        public long ID
        {
            get
            {
                return this.MACRO_ID;
            }

            set
            {
                this.MACRO_ID = value;
            }
        }

        [ProtoMember(2)]
        public string NAME { get; set; }

        [ProtoMember(3)]
        public string DESCRIPTION { get; set; }

        [ProtoMember(4)]
        public string CATEGORY_NAME { get; set; }

        [ProtoMember(5)]
        public int SORT_ORDER { get; set; }
    }
}
