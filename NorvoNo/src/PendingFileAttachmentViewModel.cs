/*
 * Row shape for one pending upload. Each property is bound with Glider.ColumnBinding to a column:
 * the action ID to BackgroundAction's ID, and the rest to PendingFileAttachment columns.
 */
using System;

namespace NorvoNo
{
	[Serializable]
	public class PendingFileAttachmentViewModel
	{
        /// <summary>
        /// PendingFileAttachmentsRegistry files views under this ID and matches queue progress to
        /// them by it.
        /// </summary>
        [Glider.ColumnBinding(typeof(Backgrounding.BackgroundAction), "ID")]
        public long BackgroundActionId { get; set; }
        
        [Glider.ColumnBinding(typeof(PendingFileAttachment), "CONTENT_TYPE")]
		public String ContentType { get; set; }
        
        [Glider.ColumnBinding(typeof(PendingFileAttachment), "STATUS_MESSAGE")]
		public String StatusMessage { get; set; }
        
        [Glider.ColumnBinding(typeof(PendingFileAttachment), "CACHE_FILE_PATH")]
		public String CacheFilePath { get; set; }
        
        [Glider.ColumnBinding(typeof(PendingFileAttachment), "PENDING_FILE_ATTACHMENT_STATUS")]
		public PendingFileAttachmentStatus PendingFileAttachmentStatus { get; set; }
        
        [Glider.ColumnBinding(typeof(PendingFileAttachment), "FILE_NAME")]
		public String FileName { get; set; }
	}
}
