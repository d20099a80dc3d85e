/*
 * Starts a file-attachment upload: a UI-priority batch is opened in the shared background queue,
 * the upload action is posted into it, and a pending attachment record carrying the posted
 * action's id is stored for display. The batch must exist before posting, and the action id must
 * exist before the pending record is saved. Audio content types are also reported to user
 * analytics.
 */
using NorvoNo.Backgrounding;
using NorvoNo.Utility;

namespace NorvoNo
{
    public class FileAttachmentUploader  
    {
        /// <summary>
        /// Queues the upload as a background job, records a pending attachment so the UI can show
        /// it, and then resumes the queue.
        /// </summary>
        public void Upload(
            RelatedObject relatedObject,
            byte[] data, 
            string cachedFilePath, 
            string fileName, 
            string contentType)
        {
            var queue = ServiceContainer.Resolve<BackgroundActionQueue>(true);
            // The localized title, messages and limit error are what the queue shows for this
            // batch, and it shows both total and progress.
            var batchId = queue.StartBatch(new BackgroundActionContext
                {
                    Title = LocalizationExtensions.ToLocalized(ResourceName.Attachments),
                    Description = LocalizationExtensions.ToLocalized(ResourceName.Upload),
                    CompleteMessage = LocalizationExtensions.ToLocalized(ResourceName.UploadAttachmentCompleteMessage),
                    ErrorMessage = LocalizationExtensions.ToLocalized(ResourceName.UploadAttachmentError),
                    LimitErrorMessage = LocalizationExtensions.ToLocalized(ResourceName.AccountUploadAttachmentLimitError),
                    ShouldShowTotal = true,
                    ShouldShowProgress = true
                }, BackgroundActionBatchKind.FileAttachments, BackgroundActionBatch.Priority_UI, true, false);

            // Carries both the raw bytes and the cached file path; the related object type is
            // converted to its table name for the API.
            var parameters = new AttachmentParameters
                {
                    ApiKey = AlrivanServices.UserSettings.ApiKey,
                    Data = data,
                    FileName = fileName,
                    ContentType = contentType,
                    RelatedObjectId = relatedObject.ObjectId,
                    RelatedObjectType = relatedObject.ObjectType.ObjectTypeToTable(),
                    RelatedObjectName = relatedObject.ObjectName,
                    CachedFilePath = cachedFilePath
                };

            // Mirrors the upload's name, type and cache path without the data bytes, so the list
            // of pending items can be shown while the upload runs.
            var pendingItem = new PendingFileAttachment
                {
                    OBJECT_NAME = relatedObject.ObjectName,
                    OBJECT_ID = relatedObject.ObjectId,
                    CONTENT_TYPE = contentType,
                    CACHE_FILE_PATH = cachedFilePath,
                    FILE_NAME = fileName
                };

            // The returned action id links the pending record to its queued upload.
            var actionId = queue.Post(batchId, CoreBackgroundActions.UploadAttachment, parameters, true, "Upload attachments", 0, false);

            if (pendingItem != null)
            {
                pendingItem.BACKGROUND_ACTION_ID = actionId;
                pendingItem.STATUS_MESSAGE = LocalizationExtensions.ToLocalized(ResourceName.Attachments);
                // Saved before the change event fires so listeners reloading pending attachments
                // find the new record.
                BackgroundActionQueueStorage.PendingFileAttachments.Save(pendingItem);
                AlrivanServices.PendingFileAttachmentsRegistry.InvokeAttachmentsChanged();
            }

            //log audio attachments
            if (MimeTypeHelper.IsAudioFile(contentType))
            {
                // Logged only when MimeTypeHelper classes the content type as audio.
                AlrivanServices.UserAnalytics.PostAction(UserAction.AudioAttached);
            }

            // Called last so the pending record exists before the upload starts.
            queue.Continue();
        }

        /// <summary>
        /// Reads the shared storage from AlrivanServices on every access rather than keeping its
        /// own reference.
        /// </summary>
        private BackgroundActionQueueStorage BackgroundActionQueueStorage => AlrivanServices.BackgroundActionQueueStorage;
    }
}
