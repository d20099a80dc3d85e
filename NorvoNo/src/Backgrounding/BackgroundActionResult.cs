/*
 * Two-state outcome of a background action: Completed, which is zero, or InProgress.
 */
namespace NorvoNo.Backgrounding
{
	public enum BackgroundActionResult
	{
		Completed,
		InProgress
	}
}
