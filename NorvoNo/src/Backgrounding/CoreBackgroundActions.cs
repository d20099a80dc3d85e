/*
 * Parameter classes and static methods shaped to match BackgroundActionDelegate so the queue can
 * run them by name. UploadAttachment uses the in-memory bytes, or reads them from a cached file,
 * then uploads them through API.AddFileAttachment. UploadFieldImage reads cached bytes from the
 * file cache and saves them through AlrivanAPI.SaveImageField. When the upload returns a result,
 * each method records it in PendingFileAttachmentsRegistry. Both methods return Completed rather
 * than InProgress, so the queue treats them as finished work, and any exception they let through
 * goes into the queue's retry handling.
 */
using System;
using System.Collections.Generic;

using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.SAL;

using System.IO;

namespace NorvoNo.Backgrounding
{
    public class BizCardParameters
    {
        public Guid ApiKey { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public PermissionsInfo Permissions { get; set; }

        /// <summary>
        /// Defaults to a business card unless the caller sets something else.
        /// </summary>
        public ObjectType ObjectType { get; set; } = ObjectType.BusinessCard;

        public string Note { get; set; }
        public List<string> Tags { get; set; }
        public int? ResponsibleUserId { get; set; }
    }

    public class AttachmentParameters
    {
        public Guid ApiKey { get; set; }
        public byte[] Data { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public long RelatedObjectId { get; set; }

        public Type RelatedObjectType { get; set; }

        public string RelatedObjectName { get; set; }

        public string CachedFilePath { get; set; }
    }

    public class FieldImageParameters
    {
        public Guid ApiKey { get; set; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public string ObjectName { get; set; }

        public long ObjectId { get; set; }

        public string FieldName { get; set; }

        public string CachedFilePath { get; set; }
    }

    public class CoreBackgroundActions
    {
        public static BackgroundActionResult UploadAttachment(AttachmentParameters parameters, API.ProgressUpdateDelegate progressUpdate = null)
        {
            var cacheFileUsed = false;
            // In-memory data takes precedence; the cached file is read only when Data is null and
            // a path is given.
            if (parameters.Data == null && !string.IsNullOrEmpty(parameters.CachedFilePath))
            {
                parameters.Data = File.ReadAllBytes(parameters.CachedFilePath);
                cacheFileUsed = true;
            }

            var fileAttachment = API.AddFileAttachment(parameters.ApiKey, parameters.RelatedObjectType, parameters.RelatedObjectName, parameters.RelatedObjectId, parameters.Data, parameters.FileName, parameters.ContentType, progressUpdate);
            if (fileAttachment != null)
                AlrivanServices.PendingFileAttachmentsRegistry.AddCompletedFile(fileAttachment, parameters.RelatedObjectName, parameters.RelatedObjectId, null);

            // The cached file is deleted only after the upload returns. If the upload throws, the
            // file stays in place for a retry.
            if (cacheFileUsed)
                File.Delete(parameters.CachedFilePath);
            return BackgroundActionResult.Completed;
        }

        public static BackgroundActionResult UploadFieldImage(FieldImageParameters parameters, API.ProgressUpdateDelegate progressUpdate = null)
        {
            // Read before the try block, so a failed read goes to the queue as a failure.
            byte[] data = AlrivanServices.FileCache.ReadAll(parameters.CachedFilePath);

            try
            {
                var response = AlrivanAPI.SaveImageField(parameters.ApiKey, parameters.ObjectName, parameters.ObjectId, parameters.FieldName, data, parameters.FileName, parameters.ContentType);
                if (response != null)
                    AlrivanServices.PendingFileAttachmentsRegistry.AddCompletedFile(response, parameters.ObjectName, parameters.ObjectId, parameters.FieldName);
            }
            catch (RecordNotFoundException)
            {
                // try once
            }

            // Reached after success or a missing record. Any other exception skips this line and
            // keeps the cached data for the retry.
            AlrivanServices.FileCache.Remove(parameters.CachedFilePath);

            return BackgroundActionResult.Completed;
        }
    }
}
