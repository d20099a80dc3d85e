/*
 * Pending attachment view with a view model and write-only setters for icon, cancel, retry,
 * spinner, message and status.
 */
namespace NorvoNo
{
    public interface IPendingFileAttachmentView
    {
        PendingFileAttachmentViewModel ViewModel { get; set; }

        bool EnableIcon { set; }

        bool EnableCancel { set; }

        bool EnableRetry { set; }

        bool AnimateSpinner { set; }

        string Message { set; }

        PendingFileAttachmentStatus Status { set; }
    }

	/// <summary>
	/// Normal is zero, the default status.
	/// </summary>
	public enum PendingFileAttachmentStatus
	{
		Normal,
		Error
	}
}
