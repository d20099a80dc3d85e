using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    /// <summary>
    /// Metadata for a file that comes with a template. The content itself is referenced by FILE_ID.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EmailTemplateFileAttachment
    {
        /// <summary>
        /// Get or set the file attachment id.
        /// </summary>
        [ProtoMember(1)]
        public long FILE_ID { get; set; }

        /// <summary>
        /// Get or set the attachment file name.
        /// </summary>
        [ProtoMember(2)]
        public string FILE_NAME { get; set; }

        /// <summary>
        /// Get or set the content type.
        /// </summary>
        [ProtoMember(3)]
        public string CONTENT_TYPE { get; set; }

        /// <summary>
        /// Get or set the file size in bytes.
        /// </summary>
        [ProtoMember(4)]
        public long FILE_SIZE { get; set; }
    }
}
