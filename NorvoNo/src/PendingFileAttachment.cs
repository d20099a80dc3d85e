/*
 * A data entity with no behaviour describing a file waiting to be attached to a field of an
 * object: its cache path, name, content type, status with message, and an optional background
 * action id.
 */
using NorvoNo.BL.Contracts;

namespace NorvoNo
{
    public class PendingFileAttachment: BusinessEntityBase
    {
        public long? BACKGROUND_ACTION_ID { get; set; }
        public string CONTENT_TYPE { get; set; }
        public string STATUS_MESSAGE { get; set; }
        public PendingFileAttachmentStatus PENDING_FILE_ATTACHMENT_STATUS { get; set; }
        public string CACHE_FILE_PATH { get; set; }
        public string FILE_NAME { get; set; }
        public string OBJECT_NAME { get; set; }
        public long OBJECT_ID { get; set; }
        public string FIELD_NAME { get; set; }
        
    }
}
