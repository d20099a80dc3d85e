/*
 * Represents a temporary email attachment, built either from a template file record, copying only
 * its id and metadata, or from a name, content type and bytes.
 */
using NorvoNo.BL;

namespace NorvoNo
{
    public class EmailFileAttachment : TempFileAttachment
    {
        /// <summary>
        /// No bytes are passed here; setting TemplateFileId is what marks this attachment as coming
        /// from a template.
        /// </summary>
        public EmailFileAttachment(EmailTemplateFileAttachment emailTemplateFileAttachment) 
        {
            TemplateFileId = emailTemplateFileAttachment.FILE_ID;
            FileName = emailTemplateFileAttachment.FILE_NAME;
            FileSizeBytes = emailTemplateFileAttachment.FILE_SIZE;
            ContentType = emailTemplateFileAttachment.CONTENT_TYPE;
        }
        public EmailFileAttachment(string? fileName, string? contentType, byte[]? fileBytes) : base(fileName, contentType, fileBytes)
        {
        }
        
        public long? TemplateFileId { get; set; }
        /// <summary>
        /// True only for attachments built from a template record, because the byte-array
        /// constructor leaves TemplateFileId null.
        /// </summary>
        public bool IsTemplateFile => TemplateFileId != null;
    }
}
