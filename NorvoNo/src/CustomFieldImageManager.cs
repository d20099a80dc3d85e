/*
 * Stages image attachments for an object's custom fields in persisted settings until they are sent
 * to the server. Adding and removing images edit two stored collections: a field-to-attachment map
 * of cached files to upload, and a set of fields whose server image must be deleted. Each edit
 * reads a collection through its getter, changes it and assigns it back so the setter saves it.
 * ModifyCustomFieldImages then issues a delete call for each marked field, queues one upload batch
 * per cached file and resumes the background queue; ClearCache removes the cached files and stores
 * null for both collections.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Backgrounding;
using NorvoNo.BL;

namespace NorvoNo
{
	public class CustomFieldImageManager
	{
		public const String CachedFilesKey = "CachedFilesKey";
		public const String FieldsToDeleteKey = "FieldsToDeleteKey";

		public event Action<String, FileAttachment> FileAdded;

		/// <summary>
		/// Filenames to update. If a field already has an attachment,
		/// then it is deleted and then the new one added.
		/// </summary>
		/// <value>The cached files.</value>
		public Dictionary<String, FileAttachment> CachedFiles
		{
			get
			{
				// Passes a new empty dictionary as the default value for when nothing is stored
				// under the key.
				return AlrivanServices.Settings.GetAsObject(CachedFilesKey, defaultValue: new Dictionary<String, FileAttachment>());
			}
			private set
			{
				AlrivanServices.Settings.PutAndSaveObject(CachedFilesKey, value);
			}
		}

		/// <summary>
		/// Fields for which to remove existing file attachments.
		/// </summary>
		/// <value>The fields to delete.</value>
		public HashSet<String> FieldsToDelete
		{
			get
			{
				return AlrivanServices.Settings.GetAsObject(FieldsToDeleteKey, defaultValue: new HashSet<String>());
			}
			private set
			{
				AlrivanServices.Settings.PutAndSaveObject(FieldsToDeleteKey, value);
			}
		}

		public virtual void AddCustomFieldImage(String fieldName, FileAttachment fileAttachment)
		{
			// Throws before any stored state is read or changed, so a rejected attachment leaves
			// the staged images as they were.
			if (fileAttachment.CachedFilePath == null)
				throw new NullReferenceException("fileAttachment.CachedFilePath cannot be null");

			var cachedFiles = this.CachedFiles;
            // When the field already has a staged image, its old file is removed from the file
            // cache before being replaced, so each field keeps only its newest file.
            if (cachedFiles.TryGetValue(fieldName, out var currentFileAttachment))
                AlrivanServices.FileCache.Remove(currentFileAttachment.CachedFilePath);
            
            cachedFiles[fieldName] = fileAttachment;

			// The setter is what saves the change to settings; the assignment is needed even
			// though the dictionary was modified in place.
			this.CachedFiles = cachedFiles;

			// Raised only after the new entry has been saved.
			this.FileAdded?.Invoke(fieldName, fileAttachment);
		}

		public void RemoveCustomFieldImage(String fieldName)
		{
			var cachedFiles = this.CachedFiles;
			var fieldsToDelete = this.FieldsToDelete;
			// A staged image with a cache path is simply discarded locally; otherwise the field is
			// added to FieldsToDelete, so ModifyCustomFieldImages deletes its image on the server.
			if (cachedFiles.TryGetValue(fieldName, out var fileAttachment) && !String.IsNullOrEmpty(fileAttachment.CachedFilePath))
			{
				AlrivanServices.FileCache.Remove(fileAttachment.CachedFilePath);
				cachedFiles.Remove(fieldName);
			}
			else
			{	// Mark for deletion
				fieldsToDelete.Add(fieldName);
			}

			// Both collections are saved, even when only one of them changed.
			this.CachedFiles = cachedFiles;
			this.FieldsToDelete = fieldsToDelete;
		}

		public void ClearCache()
		{
			var cachedFiles = this.CachedFiles;
			if (cachedFiles != null)
			{
				foreach (var file in cachedFiles)
				{
					AlrivanServices.FileCache.Remove(file.Value.CachedFilePath);
				}
			}

			this.CachedFiles = null;
			this.FieldsToDelete = null;
		}

		public void ModifyCustomFieldImages(Guid apiKey, String objectName, Int64 objectId)
		{
			// Deletes are issued before uploads, so a field whose server image was removed and
			// then given a new image is deleted first and re-uploaded afterwards.
			foreach (var fieldName in this.FieldsToDelete)
			{
				DeleteFile(apiKey, objectName, objectId, fieldName);
			}

			foreach (var toCreate in this.CachedFiles)
			{
				this.EnqueueFile(apiKey, objectName, objectId, toCreate);
			}

			// Resumes the background queue so the newly posted uploads get processed.
			AlrivanServices.BackgroundActionQueue.Continue();
		}

		private BackgroundActionQueueStorage BackgroundActionQueueStorage { get { return AlrivanServices.BackgroundActionQueueStorage; } }

		/// <summary>
		/// Each cached file gets its own FileAttachments batch at UI priority holding one upload
		/// action; the file then leaves CachedFiles and is saved as a PendingFileAttachment
		/// carrying the action ID, which PendingFileAttachmentsRegistry uses to match progress to
		/// views.
		/// </summary>
		private void EnqueueFile(Guid apiKey, String objectName, Int64 objectId, KeyValuePair<String, FileAttachment> toCreate)
		{	// Create a BackgroundActionBatch
			var context = new BackgroundActionContext
			{
				Title = ResourceName.BackgroundActionInProgress.ToLocalized(),
				Description = ResourceName.AttachingFile.ToLocalized(),
				CompleteMessage = ResourceName.AttachmentCompleted.ToLocalized(),
				ErrorMessage = ResourceName.AttachmentFailed.ToLocalized(),
				LimitErrorMessage = ResourceName.AttachmentNotAllowed.ToLocalized(),
				ShouldShowTotal = true,
				ShouldShowProgress = true,
			};

			// FileAttachments cannot be done concurrently, because the view will
			// not know which task holds the fileAttachment:
			Int64 newBatchId = AlrivanServices.BackgroundActionQueue.StartBatch(
					context: context, 
					kind: BackgroundActionBatchKind.FileAttachments,
					priority: BackgroundActionBatch.Priority_UI
				);

			var parameters = new FieldImageParameters
			{
				ApiKey = apiKey,
				FileName = toCreate.Value.FILE_NAME,
				ContentType = toCreate.Value.CONTENT_TYPE,
				ObjectName = objectName,
				ObjectId = objectId,
				FieldName = toCreate.Key,
				CachedFilePath = toCreate.Value.CachedFilePath,
			};

			// Remove from CachedFiles as we move to queue for upload:
			var cachedFiles = this.CachedFiles;
			// Once the file is queued, ClearCache no longer sees it, so it cannot delete a file
			// the pending upload still needs.
			cachedFiles.Remove(toCreate.Key);
			this.CachedFiles = cachedFiles;

			// Post the action to the Queue:
			Int64 actionId = AlrivanServices.BackgroundActionQueue.Post<FieldImageParameters>(batchID: newBatchId, method: CoreBackgroundActions.UploadFieldImage, parameters: parameters, needsNetwork: true, info: "Upload Field Images");

            // Storing the action ID here lets the pending list and its views find the upload's
            // progress later.
            this.BackgroundActionQueueStorage.PendingFileAttachments.Save(new PendingFileAttachment()
            {
                OBJECT_NAME = objectName,
                OBJECT_ID = objectId,
                FIELD_NAME = toCreate.Key,
                CONTENT_TYPE = toCreate.Value.CONTENT_TYPE,
                CACHE_FILE_PATH = toCreate.Value.CachedFilePath,
                BACKGROUND_ACTION_ID = actionId,
                STATUS_MESSAGE = ResourceName.BackgroundActionInProgress.ToLocalized(),
                FILE_NAME = toCreate.Value.FILE_NAME,
            });

            // Notifies listeners that the pending set now includes this upload.
            AlrivanServices.PendingFileAttachmentsRegistry.InvokeAttachmentsChanged();
		}

		/// <summary>
		/// Calls the API directly rather than going through the background queue.
		/// </summary>
		private static void DeleteFile(Guid apiKey, String objectName, Int64 objectId, String fieldName)
		{
			NorvoNo.SAL.AlrivanAPI.DeleteFieldImage(apiKey, objectName, objectId, fieldName);
		}
	}
}
