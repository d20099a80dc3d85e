using Newtonsoft.Json;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    /// <summary>
    /// Rendered preview of one outgoing message, with a single TO recipient unlike the list used
    /// when composing.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EmailPreviewMessage
    {
        /// <summary>
        /// Subject on email to send.
        /// </summary>
        [ProtoMember(1)]
        public string SUBJECT { get; set; }

        /// <summary>
        /// Body of Email to preview.
        /// </summary>
        [ProtoMember(2)]
        public string BODY { get; set; }

        /// <summary>
        /// Email address to send to.
        /// </summary>
        [ProtoMember(3)]
        public EmailRecipient TO { get; set; }

        /// <summary>
        /// Email addresses to CC.
        /// </summary>
        [ProtoMember(4)]
        public string CC { get; set; }

        /// <summary>
        /// Email addresses to BCC.
        /// </summary>
        [ProtoMember(5)]
        public string BCC { get; set; }

        /// <summary>
        /// Client-side change flag. It is left out of JSON but has no ProtoMember, so protobuf also
        /// skips it.
        /// </summary>
        [JsonIgnore]
        public bool IsDirty { get; set; }
    }
}
