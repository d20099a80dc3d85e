/*
 * Reads and updates pending file attachments kept in the background action queue storage, linking
 * each one to its background action by BACKGROUND_ACTION_ID. Both readers load the two tables in
 * full and keep only actions whose status is ordered before Failed. They return view models only
 * for attachments that have such an action. The list reader returns attachments with no field
 * name, for one object or for all objects, ordered by action id. The single reader finds the
 * attachment for one field of one object. The writers update or delete every attachment row tied
 * to one action id and leave the actions themselves alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.Backgrounding;
using NorvoNo.BL.Contracts;
using NorvoNo.ViewModels;

namespace NorvoNo.DAL
{
    public static class FileAttachmentGraphStorage
    {
        /// <summary>
        /// An expression-bodied property, so AlrivanServices is consulted on every access.
        /// </summary>
        private static BackgroundActionQueueStorage BackgroundActionQueueStorage => AlrivanServices.BackgroundActionQueueStorage;

        public static List<PendingFileAttachmentViewModel> GetPendingFileAttachments(RelatedObject relatedObject)
        {
            var pendingFileAttachments = BackgroundActionQueueStorage.PendingFileAttachments.GetAll();
            var backgroundActions = BackgroundActionQueueStorage.BackgroundActions.GetAll();

            // If either table is null or empty, no attachment can have a live action, so the
            // method returns an empty list at once.
            if (pendingFileAttachments == null || !pendingFileAttachments.Any() || backgroundActions == null || !backgroundActions.Any())
            {
                return new List<PendingFileAttachmentViewModel>();
            }

            try
            {
                // GroupJoin followed by SelectMany with DefaultIfEmpty forms a left join. The
                // Where then drops rows whose innerBa is null, so only attachments with a live
                // action survive. The cast to long? lets action ids match the BACKGROUND_ACTION_ID
                // key. A null relatedObject disables object filtering. Otherwise the object name
                // is matched case-insensitively and the id exactly.
                return pendingFileAttachments.GroupJoin(backgroundActions.Where(x => x.Status < BackgroundActionStatus.Failed),
                            pfa => pfa.BACKGROUND_ACTION_ID,
                            ba => (long?)ba.ID,
                            (pfa, groupJoined) => new { pfa, groupJoined })
                        .SelectMany(a => a.groupJoined.DefaultIfEmpty(), (a, innerBa) => new { a, innerBa })
                        .Where(a => a.a.pfa != null && string.IsNullOrEmpty(a.a.pfa.FIELD_NAME)
                            && a.innerBa != null && a.innerBa.ID > 0 && (relatedObject == null || (string.Equals(a.a.pfa.OBJECT_NAME, relatedObject.ObjectName, StringComparison.OrdinalIgnoreCase) && a.a.pfa.OBJECT_ID == relatedObject.ObjectId)))
                        .OrderBy(a => a.innerBa.ID)
                        .Select(a => new PendingFileAttachmentViewModel
                        {
                            BackgroundActionId = a.innerBa.ID,
                            CacheFilePath = a.a.pfa.CACHE_FILE_PATH,
                            ContentType = a.a.pfa.CONTENT_TYPE,
                            FileName = a.a.pfa.FILE_NAME,
                            PendingFileAttachmentStatus = a.a.pfa.PENDING_FILE_ATTACHMENT_STATUS,
                            StatusMessage = a.a.pfa.STATUS_MESSAGE,
                        })
                    .ToList();
            }
            catch (Exception)
            {
                // Any exception during the query gives an empty list, the same result as having no
                // pending attachments.
                return new List<PendingFileAttachmentViewModel>();
            }
        }
        public static PendingFileAttachmentViewModel GetPendingFileAttachment(string objectName, long objectId, string fieldName)
        {
            var pendingFileAttachments = BackgroundActionQueueStorage.PendingFileAttachments.GetAll();
            var backgroundActions = BackgroundActionQueueStorage.BackgroundActions.GetAll();

            if (pendingFileAttachments == null || !pendingFileAttachments.Any() || backgroundActions == null || !backgroundActions.Any())
            {
                // Returns default, the same value FirstOrDefault gives when nothing matches.
                return default;
            }

            try
            {
                // Uses the same join and live-status filter as above. It matches object name and
                // field name case-insensitively and object id exactly, and applies no ordering. If
                // several rows match, the first in the order GetAll returned wins.
                return pendingFileAttachments.GroupJoin(backgroundActions.Where(x => x.Status < BackgroundActionStatus.Failed),
                                pfa => pfa.BACKGROUND_ACTION_ID,
                                ba => (long?)ba.ID,
                                (pfa, groupJoined) => new { pfa, groupJoined })
                            .SelectMany(a => a.groupJoined.DefaultIfEmpty(), (a, innerBa) => new { a, innerBa })
                            .Where(a => a.a.pfa != null && string.Equals(a.a.pfa.OBJECT_NAME, objectName, StringComparison.OrdinalIgnoreCase) && a.a.pfa.OBJECT_ID == objectId && string.Equals(a.a.pfa.FIELD_NAME, fieldName, StringComparison.OrdinalIgnoreCase)
                            && a.innerBa != null && a.innerBa.ID > 0)
                            .Select(a => new PendingFileAttachmentViewModel
                            {
                                BackgroundActionId = a.innerBa.ID,
                                CacheFilePath = a.a.pfa.CACHE_FILE_PATH,
                                ContentType = a.a.pfa.CONTENT_TYPE,
                                FileName = a.a.pfa.FILE_NAME,
                                PendingFileAttachmentStatus = a.a.pfa.PENDING_FILE_ATTACHMENT_STATUS,
                                StatusMessage = a.a.pfa.STATUS_MESSAGE,
                            })
                        .FirstOrDefault();
            }
            catch (Exception)
            {
                // Exceptions are swallowed and reported as no attachment.
                return default;
            }
        }

        public static void UpdatePendingFileStatus(long backgroundActionId, string statusMessage, PendingFileAttachmentStatus status)
        {
            // The ?. copes with GetAll returning null. Every row for this action id is kept,
            // whatever the count.
            var pendingFileAttachments = BackgroundActionQueueStorage.PendingFileAttachments.GetAll()?
                .Where(pfa => pfa.BACKGROUND_ACTION_ID == backgroundActionId)
                .ToList();

            if (pendingFileAttachments != null)
            {
                foreach (var a in pendingFileAttachments)
                {
                    a.STATUS_MESSAGE = statusMessage;
                    a.PENDING_FILE_ATTACHMENT_STATUS = status;
                }

                // All matched rows are written back in one Save call, which runs even when no row
                // matched.
                BackgroundActionQueueStorage.PendingFileAttachments.Save(pendingFileAttachments, false);
            }
        }

        public static void DeletePendingFileAttachment(long backgroundActionId)
        {
            var pfa = BackgroundActionQueueStorage.PendingFileAttachments.GetAll()?
                .Where(x => x.BACKGROUND_ACTION_ID == backgroundActionId)
                .ToList();

            if (pfa != null)
            {
                // Removes every attachment row for the action id; the background action record is
                // not changed here.
                BackgroundActionQueueStorage.PendingFileAttachments.Delete(pfa);
            }
        }
    }
}
