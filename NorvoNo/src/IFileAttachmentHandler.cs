/*
 * File attachment actions on a view model: download, display, share, and processing of an already
 * cached file.
 */
using NorvoNo.ViewModels;

namespace NorvoNo
{
    public interface IFileAttachmentHandler
    {
        void DownloadFileAttachment(FileAttachmentViewModel viewModel);

        void DisplayFileAttachment(FileAttachmentViewModel viewModel);

        void ProcessCachedFile(FileAttachmentViewModel viewModel);

        void ShareFileAttachment(FileAttachmentViewModel viewModel);
    }
}
