/*
 * Notification action with perform, undo and complete steps, and undo label text.
 */
using Newtonsoft.Json;

namespace NorvoNo.Notifications
{
	public interface INotificationActionPerformer
	{
		void Perform();

		void PerformUndo();

		void Complete();
        
		string UndoText { get; }
	}
}
