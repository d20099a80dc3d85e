/*
 * Lifecycle states of a background action; Posted is zero, the default.
 */
namespace NorvoNo.Backgrounding
{
	public enum BackgroundActionStatus
	{
		Posted,
		InProgress,
		Failed,
		FailedCompleted,
		Completed,
		Cancelled,
		InProgressAsync
	}
}
