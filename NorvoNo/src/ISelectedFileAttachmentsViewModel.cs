/*
 * Exposes the selected temporary attachments, typed to whichever TempFileAttachment subtype the
 * implementer chooses.
 */
using System.Collections.Generic;

namespace NorvoNo
{
    public interface ISelectedFileAttachmentsViewModel<TTempFileAttachment> where TTempFileAttachment : TempFileAttachment
    {
        List<TTempFileAttachment> SelectedFileAttachments { get; }
    }
}
