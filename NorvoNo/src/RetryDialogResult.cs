/*
 * User choice from a retry dialog: Retry is zero and Cancel is one.
 */
namespace NorvoNo
{
	public enum RetryDialogResult
	{
		Retry,
		Cancel
	}
}
