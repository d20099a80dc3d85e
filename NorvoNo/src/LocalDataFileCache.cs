/*
 * Specialises the file cache for data files stored under fixed names directly in the cache folder.
 * Cache writes to cacheFolder/name without the base class's per-call GUID folder, so caching the
 * same name again overwrites the file. GetFilePath maps a bare name into the cache folder, Remove
 * deletes only the file, and all three overrides run under this class's own lock.
 */
using System;
using System.IO;

namespace NorvoNo
{
    /// <summary>
    /// A File Cache used to store and retrieve cached notifications from disk
    /// </summary>
    public abstract class LocalDataFileCache : SimpleFileCache
    {
        readonly object lockObject = new object();

        public LocalDataFileCache(string cacheFolder) : base(cacheFolder)
        {
        }

        protected override string Cache(string originalFileName, Action<string> writeFile)
        {
            lock (lockObject)
            {
                if (string.IsNullOrEmpty(originalFileName)) {
                    originalFileName = "file";
                }

                var fileName = Path.Combine(cacheFolder, originalFileName);

                writeFile(fileName);

                return FileNamePrefix + fileName;
            }
        }

        /// <summary>
        /// Deletes just the file, leaving the folder in place, because no per-file directory was
        /// created for it.
        /// </summary>
        public override void Remove(string fileName)
        {
            lock (lockObject)
            {
                fileName = GetFilePath(fileName);
                if (IsCached(fileName))
                {
                    File.Delete(fileName);
                }
            }
        }

        public override byte[] ReadAll(string fileName)
        {
            lock (lockObject)
            {
                return base.ReadAll(fileName);
            }
        }

        protected override string GetFilePath(string fileName)
        {
            if (fileName == null)
            {
                return null;
            }

            if (fileName.StartsWith(FileNamePrefix, StringComparison.OrdinalIgnoreCase))
            {
                return fileName.Substring(FileNamePrefix.Length);
            }

            if (!Path.GetDirectoryName(fileName).StartsWith(cacheFolder, StringComparison.OrdinalIgnoreCase))
            {
                return Path.Combine(cacheFolder, fileName);
            }
            return fileName;
        }
    }
}
