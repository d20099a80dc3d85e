/*
 * Groups the three persisted collections of the background action queue, each a JsonStorage over
 * one shared file cache. All three use the same prefix, so their files are named like
 * BackgroundActionQueueStorage_BackgroundAction, one per element type.
 */
using NorvoNo.Backgrounding;

namespace NorvoNo {
    public class BackgroundActionQueueStorage {
        public JsonStorage<BackgroundAction> BackgroundActions { get; }
        public JsonStorage<BackgroundActionBatch> BackgroundActionBatches { get; }
        public JsonStorage<PendingFileAttachment> PendingFileAttachments { get; }

        /// <summary>
        /// Uses the LocalDataFileCache from ServiceContainer, asked not to throw when none is
        /// registered.
        /// </summary>
        public BackgroundActionQueueStorage() : this(ServiceContainer.Resolve<LocalDataFileCache>(throwIfNotFound: false)) { }

        public BackgroundActionQueueStorage(IFileCache fileCache) {
            this.BackgroundActions = new JsonStorage<BackgroundAction>(fileCache, nameof(BackgroundActionQueueStorage));
            this.BackgroundActionBatches = new JsonStorage<BackgroundActionBatch>(fileCache, nameof(BackgroundActionQueueStorage));
            this.PendingFileAttachments = new JsonStorage<PendingFileAttachment>(fileCache, nameof(BackgroundActionQueueStorage));
        }
    }
}
