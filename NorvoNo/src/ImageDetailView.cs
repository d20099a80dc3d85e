/*
 * Shows an image field on a detail screen either as an upload-in-progress view or as a title/value
 * row with the file name. It switches between them as the shared pending-attachments registry
 * reports changes. Registry lookups are made under updateLock, and Update then swaps Content, with
 * event-driven refreshes posted to the main thread. The first size allocation looks up a pending
 * upload on a background task before refreshing. Cleanup unsubscribes from the registry event and
 * cleans up the progress view.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ImageDetailView : EntityRenderItemView, ICleanable
    {
        private PendingFileAttachmentView pendingFileAttachmentView;
        private PendingFileAttachmentViewModel pendingFileAttachmentViewModel;
        private TitleValueView titleValueView;
        private FullObjectType parentFullObjectType;
        private long parentObjectId;
        private string fieldId;
        /// <summary>
        /// Guards the registry-derived fields, which are written by the event handler and a
        /// background task and read by Update.
        /// </summary>
        private object updateLock = new object();
        private FileAttachment fileAttachment;
        private bool isFirstSizeAllocation = true;

        public ImageDetailView(FullObjectType parentFullObjectType, long parentObjectId, string fieldId, string label, FileAttachment fileAttachment)
        {
            this.parentFullObjectType = parentFullObjectType;
            this.parentObjectId = parentObjectId;
            this.fieldId = fieldId;
            this.fileAttachment = fileAttachment;

            titleValueView = new TitleValueView()
            {
                Title = label,
            };
            // The handler stays attached until Cleanup removes it.
            AlrivanServices.PendingFileAttachmentsRegistry.AttachmentsChanged += OnAttachmentsChanged;

            // No pending lookup has run yet, so this shows the file name when the passed
            // attachment has a non-zero FILE_ID, or shows nothing.
            Update();
        }

        public void Cleanup()
        {
            AlrivanServices.PendingFileAttachmentsRegistry.AttachmentsChanged -= OnAttachmentsChanged;

            pendingFileAttachmentView?.Cleanup();
        }

        private void OnAttachmentsChanged(object sender, EventArgs e)
        {
            lock (updateLock)
            {
                // The completed attachment, when the registry has one, replaces the one passed to
                // the constructor.
                pendingFileAttachmentViewModel = AlrivanServices.PendingFileAttachmentsRegistry.GetPendingFileAttachment(parentFullObjectType.ObjectName, parentObjectId, fieldId);
                fileAttachment = AlrivanServices.PendingFileAttachmentsRegistry.GetCompletedFileAttachment(parentFullObjectType.ObjectName, parentObjectId, fieldId) ?? fileAttachment;
            }

            // Content changes are posted to the main thread because the event may be raised from
            // elsewhere.
            Device.BeginInvokeOnMainThread(() =>
            {
                Update();
            });
        }

        private void Update()
        {
            lock (updateLock)
            {
                // A pending upload takes precedence over a completed attachment; the previous
                // progress view is cleaned up before a new one replaces it.
                if (pendingFileAttachmentViewModel != null)
                {
                    pendingFileAttachmentView?.Cleanup();

                    pendingFileAttachmentView = new PendingFileAttachmentView(pendingFileAttachmentViewModel);
                    Content = pendingFileAttachmentView;
                }
                else if (fileAttachment != null && fileAttachment.FILE_ID != 0)
                {
                    titleValueView.Value = fileAttachment.FILE_NAME;
                    Content = titleValueView;
                }
                else
                {
                    // Reached with no pending upload and either no attachment or a FILE_ID of 0,
                    // which counts as no stored file.
                    Content = null;
                }
            }
        }

        protected override async void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Only the first allocation triggers the pending lookup; later resizes only run the
            // base layout.
            if(isFirstSizeAllocation)
            {
                isFirstSizeAllocation = false;

                await Task.Run(() =>
                {
                    lock (updateLock)
                    {
                        pendingFileAttachmentViewModel = AlrivanServices.PendingFileAttachmentsRegistry.GetPendingFileAttachment(parentFullObjectType.ObjectName, parentObjectId, fieldId);
                    }
                });

                Update();
            }
        }

        /// <summary>
        /// Stays the title/value view even while Content shows the pending view.
        /// </summary>
        public View TapArea => titleValueView;
        
        /// <summary>
        /// Null when no attachment was passed and none has completed.
        /// </summary>
        public long? FileId => fileAttachment?.FILE_ID;
    }
}
