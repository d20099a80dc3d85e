/*
 * Connects background upload progress to the views that show pending file attachments. It
 * subscribes to the queue's progress and batch-completed events. For actions in FileAttachments
 * batches, progress becomes a message, flags and a status; these are pushed on the main thread to
 * each view registered under that action ID and written to pending-attachment storage. It also
 * keeps an in-memory map of just-uploaded attachments that is read once per entry, and it raises
 * AttachmentsChanged when the pending set changes.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Backgrounding;
using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
	public class PendingFileAttachmentsRegistry
	{
		private BackgroundActionQueue backgroundActionQueue;
		private IPendingFileAttachmentBroadcaster broadcaster;
		private IForegroundRunner foregroundRunner;
		/// <summary>
		/// Keyed by GetCompleteFileAttachmentsKey; an entry is removed when it is read.
		/// </summary>
		private Dictionary<String, FileAttachment> completedFileAttachments = new Dictionary<String, FileAttachment>();
		/// <summary>
		/// Action ID to the views showing that action; every access locks this dictionary.
		/// </summary>
		private readonly Dictionary<Int64, List<IPendingFileAttachmentView>> pendingFileAttachmentViewRegistry = new Dictionary<Int64, List<IPendingFileAttachmentView>>();

		public PendingFileAttachmentsRegistry()
		{
			this.broadcaster = ServiceContainer.Resolve<IPendingFileAttachmentBroadcaster>(throwIfNotFound: true);
			this.backgroundActionQueue = ServiceContainer.Resolve<BackgroundActionQueue>(throwIfNotFound: true);
			this.foregroundRunner = ServiceContainer.Resolve<IForegroundRunner>(throwIfNotFound: true);
			if (this.backgroundActionQueue != null) {
				this.backgroundActionQueue.ProgressChange += this.BackgroundActionQueue_ProgressChange;
				this.backgroundActionQueue.BatchCompleted += this.BackgroundActionQueue_Complete;
			}
		}

		BackgroundActionQueueStorage BackgroundActionQueueStorage { get { return AlrivanServices.BackgroundActionQueueStorage; } }

		private void BackgroundActionQueue_Complete(Object sender, EventArgs e)
		{
			// Pending rows are deleted only once no FileAttachments batch remains, so finishing
			// one batch does not clear the rows of uploads that are still queued.
			if (!this.backgroundActionQueue.HasBatchOfKind(BackgroundActionBatchKind.FileAttachments))
				this.BackgroundActionQueueStorage.PendingFileAttachments.DeleteAll();

			// Raised after every completed batch, whatever its kind.
			InvokeAttachmentsChanged();
		}

		public void Dispose()
		{
			if (this.backgroundActionQueue != null) {
				this.backgroundActionQueue.ProgressChange -= this.BackgroundActionQueue_ProgressChange;
				this.backgroundActionQueue.BatchCompleted -= this.BackgroundActionQueue_Complete;
			}
		}

		public virtual event EventHandler AttachmentsChanged;

		public void AddCompletedFile(FileAttachment fileAttachment, String objectName, Int64 objectId, String fieldName = null)
		{
			var key = this.GetCompleteFileAttachmentsKey(objectName, objectId, fieldName);
			// A later upload for the same object and field replaces the earlier entry.
			this.completedFileAttachments[key] = fileAttachment;
		}

		/// Gets a [FileAttachment] which was just uploaded
		/// Useful when saving a newly created object which needs to have the
		/// relationship built with uploaded file.
		public FileAttachment GetCompletedFileAttachment(String objectName, Int64 objectId, String fieldName)
		{
			var key = this.GetCompleteFileAttachmentsKey(objectName, objectId, fieldName);

			FileAttachment fileAttachment;
			if (this.completedFileAttachments.TryGetValue(key, out fileAttachment))
			{
				// Removed on read, so a second call for the same key returns null.
				this.completedFileAttachments.Remove(key);
				return fileAttachment;
			}
			else
				return null;
		}

		private String GetCompleteFileAttachmentsKey(String objectName, Int64 objectId, String fieldName)
		{
			// Example: ("Contact", 42, null) gives "Contact_42", and with field "Photo" it gives
			// "Contact_42_Photo"; a null and an empty field name share the same key.
			if (String.IsNullOrEmpty(fieldName))
				return String.Format("{0}_{1}", objectName, objectId);
			else
				return String.Format("{0}_{1}_{2}", objectName, objectId, fieldName);
		}

		private void BackgroundActionQueue_ProgressChange(Object sender, BackgroundActionQueue.ProgressChangeEventArgs e)
		{
			// Divided by 100 because the P1 format used below multiplies by 100 when it formats
			// the value.
			Single? progress = e.Progress == null ? null : (Single?)(e.Progress.Value / 100);
			if (e.BackgroundAction != null)
			{
				// Check that this action has something to do with a FileAttachment
				var batch = this.BackgroundActionQueueStorage.BackgroundActionBatches.Get(e.BackgroundAction.BatchID);
				// Progress from other batch kinds is ignored.
				if (batch != null && batch.Kind == BackgroundActionBatchKind.FileAttachments)
				{
					// A failure goes through BroadcastMessage, which falls back to a global
					// broadcast when no view shows the action. A lost connection only marks
					// registered views as failed. Otherwise the views get the action's own status
					// and the percentage.
					if (e.HasFailed)
						this.BroadcastMessage(e.BackgroundAction.ID, BackgroundActionStatus.Failed);
					else if (e.NoConnection)
						this.SetPendingViewsMessage(e.BackgroundAction.ID, BackgroundActionStatus.Failed);
					else if (e.Progress != null)
						this.SetPendingViewsMessage(e.BackgroundAction.ID, e.BackgroundAction.Status, progress.Value.ToString("P1"));
				}
			}
		}

		public virtual List<PendingFileAttachmentViewModel> GetPendingFileAttachments(RelatedObject relatedObject = null)
		{
			return DAL.FileAttachmentGraphStorage.GetPendingFileAttachments(relatedObject);
		}

		public virtual PendingFileAttachmentViewModel GetPendingFileAttachment(String objectName, Int64 objectId, String fieldName)
		{
			return DAL.FileAttachmentGraphStorage.GetPendingFileAttachment(objectName, objectId, fieldName);
		}

		public virtual void Register(IPendingFileAttachmentView view)
		{
			lock (this.pendingFileAttachmentViewRegistry)
			{
				List<IPendingFileAttachmentView> registry;
				// Register reads view.ViewModel without a null check, unlike Unregister. Adding
				// the same view twice puts two entries in its list.
				if (!this.pendingFileAttachmentViewRegistry.TryGetValue(view.ViewModel.BackgroundActionId, out registry))
					this.pendingFileAttachmentViewRegistry[view.ViewModel.BackgroundActionId] = registry = new List<IPendingFileAttachmentView>();

				registry.Add(view);
			}
		}

		public virtual void Unregister(IPendingFileAttachmentView view)
		{
			lock (this.pendingFileAttachmentViewRegistry)
			{
				if (view.ViewModel != null)
				{
					List<IPendingFileAttachmentView> registry;
					if (this.pendingFileAttachmentViewRegistry.TryGetValue(view.ViewModel.BackgroundActionId, out registry))
						registry.Remove(view);

					// Lists left empty are removed, so the map keeps no IDs without views.
					if (registry != null && registry.Count == 0)
						this.pendingFileAttachmentViewRegistry.Remove(view.ViewModel.BackgroundActionId);
				}
			}
		}

		/// <summary>
		/// Sets view message and flags.
		/// </summary>
		/// <returns><c>true</c>, if pending views message was sent, <c>false</c> otherwise.</returns>
		/// <param name="backgroundActionId">Background action identifier.</param>
		/// <param name="status">Status.</param>
		/// <param name="message">Message.</param>
		private Boolean SetPendingViewsMessage(Int64 backgroundActionId, BackgroundActionStatus status, String message = null)
		{
			lock (this.pendingFileAttachmentViewRegistry)
			{
				// With no registered view this returns false and writes nothing to storage, which
				// lets BroadcastMessage fall back to a global broadcast.
				if (this.pendingFileAttachmentViewRegistry.TryGetValue(backgroundActionId, out var pendingViews) && pendingViews.Count > 0)
				{
					var enableRetry = false;
					var enableCancel = false;
					var animateSpinner = false;
					var enableIcon = false;
					PendingFileAttachmentStatus pendingStatus = PendingFileAttachmentStatus.Normal;
					// Statuses not listed keep the passed message, leave all flags off and use the
					// Normal status.
					switch (status)
					{
					case BackgroundActionStatus.Cancelled:
						message = ResourceName.BackgroundActionCancelled.ToLocalized();
						break;

					case BackgroundActionStatus.Completed:
						enableIcon = true;
						message = ResourceName.BackgroundActionCompleted.ToLocalized();
						break;

					case BackgroundActionStatus.InProgress:
					case BackgroundActionStatus.InProgressAsync:
						// Example: a message of "45.0 %" gives the localized in-progress text
						// followed by "45.0 %"; with no message, 0.0 % is shown.
						message = $"{ResourceName.BackgroundActionInProgress.ToLocalized()} {message ?? (0).ToString("P1")}";
						animateSpinner = true;
						break;

					case BackgroundActionStatus.Posted:
						message = ResourceName.BackgroundActionInProgress.ToLocalized();
						animateSpinner = true;
						break;

					case BackgroundActionStatus.Failed:
						message = ResourceName.BackgroundActionError.ToLocalized();
						enableCancel = true;
						pendingStatus = PendingFileAttachmentStatus.Error;
						enableIcon = true;
						break;

					case BackgroundActionStatus.FailedCompleted:
						message = ResourceName.RetryMessage.ToLocalized();
						enableRetry = true;
						enableCancel = true;
						pendingStatus = PendingFileAttachmentStatus.Error;
						break;
					}
                    // View updates run on the main thread. The lock is taken again and the list is
                    // looked up again because views may have been unregistered by the time this
                    // runs; the message and flags come from the locals captured above.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        lock (this.pendingFileAttachmentViewRegistry) {
                            if (this.pendingFileAttachmentViewRegistry.TryGetValue(backgroundActionId, out pendingViews))
                            {
                                foreach (var pendingView in pendingViews)
                                {
                                    pendingView.Message = message;
                                    pendingView.EnableIcon = enableIcon;
                                    pendingView.EnableRetry = enableRetry;
                                    pendingView.EnableCancel = enableCancel;
                                    pendingView.AnimateSpinner = animateSpinner;
                                    pendingView.Status = pendingStatus;
                                }
                            }
                        }
                    });

                    // Update PENDING_FILE_ATTACHMENT status in local cache
                    DAL.FileAttachmentGraphStorage.UpdatePendingFileStatus(backgroundActionId, message, pendingStatus);

					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Broadcast a message.
		/// </summary>
		/// <param name="backgroundActionId">The [BackgroundAction] on which this message relates.</param>.
		/// <param name="status">Status.</param>
		/// <param name="message">Message.</param>
		private void BroadcastMessage(Int64 backgroundActionId, BackgroundActionStatus status, String message = null)
		{
			// Action ID 0 always broadcasts; any other ID broadcasts only when no view was
			// updated. Failure statuses broadcast a generic failure text and ignore message.
			if (backgroundActionId == 0 || !this.SetPendingViewsMessage(backgroundActionId, status, message))
			{
				if (status == BackgroundActionStatus.Failed || status == BackgroundActionStatus.FailedCompleted)
					this.broadcaster.Broadcast(ResourceName.FileAttachmentFailed.ToLocalized());
				else
					this.broadcaster.Broadcast(message ?? String.Empty);
			}
		}

		public void Cancel(Int64 backgroundActionId)
		{
			// Deletes the pending row first, then cancels the action if a queue is present.
			DAL.FileAttachmentGraphStorage.DeletePendingFileAttachment(backgroundActionId);
			this.backgroundActionQueue?.CancelAction(backgroundActionId);
		}

		public void Retry(Int64 backgroundActionId)
		{
			// Ignores the ID and resumes the whole queue.
			this.backgroundActionQueue?.Continue();
		}

		public void InvokeAttachmentsChanged()
		{
			// Raised on the caller's thread.
			this.AttachmentsChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
