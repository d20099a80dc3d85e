/*
 * Display texts and flags for a background batch, stored in the batch's ContextJson. The strings
 * start empty and the notification flag starts on.
 */
namespace NorvoNo.Backgrounding
{
	public class BackgroundActionContext {
		public string Title = "";
		public string Description = "";

		public bool ShouldShowNotification = true;

		public string CompleteMessage = "";

		public string ErrorMessage = "";
		public string LimitErrorMessage = "";
		public bool ShouldShowTotal;
		public bool ShouldShowProgress;
	}
}
