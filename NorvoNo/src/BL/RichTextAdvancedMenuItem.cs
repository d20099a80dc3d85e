/*
 * Protobuf menu entry for an advanced rich-text menu with name, title, data type and object name;
 * ToString returns TITLE as is, including null.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class RichTextAdvancedMenuItem
    {
        [ProtoMember(1)]
        public string NAME { get; set; }

        [ProtoMember(2)]
        public string TITLE { get; set; }

        [ProtoMember(3)]
        public string DATA_TYPE { get; set; }

        [ProtoMember(4)]
        public string OBJECT_NAME { get; set; }

        public override string ToString()
        {
            return this.TITLE;
        }
    }
}
