/*
 * Notification action that marks the notification's task completed, and undoes this by marking it
 * not completed. Both calls are skipped when the subject id is missing or the user is not logged
 * in.
 */
using NorvoNo.SAL.RecordEditors;
using NorvoNo.BL;
using NorvoNo.SAL;

namespace NorvoNo.Notifications
{
	public class MarkTaskDonePerformer : NotificationActionPerformerBase
	{
		public MarkTaskDonePerformer (int presenterId) : base(presenterId)
		{
		}

		public override string UndoText {
			get {
				return ResourceName.MarkNotDone.ToLocalized ();
			}
		}

		protected override void Perform (Notification notification)
		{
			SetTaskCompleted (notification.SUBJECT_ID, true);
		}

		protected override void PerformUndo (Notification notification)
		{
			SetTaskCompleted (notification.SUBJECT_ID, false);
		}

		void SetTaskCompleted (long? taskId, bool completed)
		{
			if (taskId.HasValue && AlrivanServices.UserSettings.LoggedIn)
				TaskRecordEditor.SetTaskCompletedOnline (taskId.Value, completed);
		}
	}
}
