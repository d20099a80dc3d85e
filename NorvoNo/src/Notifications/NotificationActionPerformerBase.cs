/*
 * Base for notification actions. Perform looks up the presented push by presenter id, then its
 * stored notification, cancels the shown push and runs the subclass action. Both objects are kept
 * so that PerformUndo can present the push again without sound or vibration and run the subclass
 * undo. Complete marks the push read and clears both objects, after which undo does nothing.
 */
using NorvoNo.BL;
using NorvoNo.SAL;

namespace NorvoNo.Notifications
{
	public abstract class NotificationActionPerformerBase : INotificationActionPerformer
	{
		private PushNotification pushNotification;
		private Notification notification;
		private int presenterId;

		public abstract string UndoText { get; }

		public NotificationActionPerformerBase (int presenterId)
		{
			this.presenterId = presenterId;
		}

		public void Perform ()
		{
			pushNotification = PushNotificationCenter.GetPresentedNotification (presenterId);
			// If either lookup fails, neither the cancel nor the action runs. A failed second
			// lookup still leaves pushNotification set, so Complete will mark it read.
			if (pushNotification == null)
				return;
			
			notification = notificationStorage.Notifications.Get (pushNotification.NotificationId);
			if (notification == null)
				return;						
			
			ServiceContainer.Resolve<IPushNotificationPresenter> ().Cancel (pushNotification);
			Perform (notification);
		}

		private INotificationStorage notificationStorage {
			get {
				return ServiceContainer.Resolve<INotificationStorage> ();
			}
		}

		protected abstract void Perform (Notification notification);

		public void PerformUndo ()
		{
			if (notification == null || pushNotification == null)
				return;			
			
			var presenter = ServiceContainer.Resolve<IPushNotificationPresenter>();			
			pushNotification.PlaySound = false;
			pushNotification.Vibrate = false;
			presenter.Present (pushNotification);
			PerformUndo (notification);
		}

		protected abstract void PerformUndo (Notification notification);

		public virtual void Complete ()
		{
			if (pushNotification != null)
				PushNotificationCenter.MarkRead (pushNotification.NotificationId, true);
			pushNotification = null;
			notification = null;
		}
	}
}
