using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace NorvoNo
{
    /// <summary>
    /// A File Cache used to store and retrieve cached files from disk
    /// </summary>
    public abstract class SimpleFileCache : IFileCache
    {
        /// <summary>
        /// UTF-8 without a byte-order mark, used for string data.
        /// </summary>
        static readonly UTF8Encoding stringEncoding = new UTF8Encoding(false);
        protected readonly string cacheFolder;
        protected const string FileNamePrefix = "file://";
        object crudLock = new object();

        public SimpleFileCache(string cacheFolder)
        {
            this.cacheFolder = cacheFolder;
        }

        /// <summary>
        /// Resolves both paths to full form and adds a trailing separator before comparing.
        /// Example: with cacheFolder "/data/cache", "/data/cache2/x" and "/data/cache/../x" are
        /// both rejected.
        /// </summary>
        public bool IsCached(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) {
                return false;
            }

            fileName = GetFilePath(fileName);
            var fullCacheFolder = Path.GetFullPath(cacheFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(fileName).StartsWith(fullCacheFolder, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return File.Exists(fileName);
        }

        public string Cache(string stringData, string originalFileName)
        {
            return Cache(stringEncoding.GetBytes(stringData), originalFileName);
        }

        public string Cache(byte[] fileData, string originalFileName)
        {
            return Cache(originalFileName, (fileName) =>
            {
                File.WriteAllBytes(fileName, fileData);
            });
        }

        /// <summary>
        /// Path.GetFileName drops any directory part of the given name, so only the bare name and
        /// extension are kept inside the new folder.
        /// </summary>
        protected virtual string Cache(string originalFileName, Action<string> writeFile)
        {
            if (string.IsNullOrEmpty(originalFileName)) {
                originalFileName = "file";
            }
            
            var filePath = originalFileName;
            
            // The cache prevents us from writing files with the same name.
            // Keep the original file name so that the file extension is preserved
            // and place into a GUID dir so that the file path is unique
            lock (crudLock)
            {
                var uniqueCacheFolder = Path.Combine(cacheFolder, Guid.NewGuid().ToString());

                Directory.CreateDirectory(uniqueCacheFolder);

                filePath = Path.Combine(uniqueCacheFolder, Path.GetFileName(originalFileName));

                writeFile(filePath);
            }

            return FileNamePrefix + filePath;
        }

        /// <summary>
        /// Non-recursive Directory.Delete needs the GUID folder to be empty, which holds when it
        /// contains only the file written by Cache.
        /// </summary>
        public virtual void Remove(string fileName)
        {
            fileName = GetFilePath(fileName);

            if (IsCached(fileName))
            {
                lock (crudLock)
                {
                    var dir = Path.GetDirectoryName(fileName);

                    File.Delete(fileName);

                    Directory.Delete(dir);
                }
            }
        }

        /// <summary>
        /// Deserialises the file as JSON; any read or parse failure is swallowed and returns null,
        /// the same as a file that is not cached.
        /// </summary>
        public T ReadAll<T>(string fileName) where T : class
        {
            fileName = GetFilePath(fileName);
            if (IsCached(fileName))
            {
                try
                {
                    lock (crudLock)
                    {
                        using (var fs = File.Open(fileName, FileMode.OpenOrCreate))
                        using (var sr = new StreamReader(fs))
                        using (var reader = new JsonTextReader(sr))
                        {
                            var serializer = new JsonSerializer();

                            return serializer.Deserialize<T>(reader);
                        }
                    }
                }
                catch (Exception) { }
            }

            return null;
        }

        /// <summary>
        /// Returns null when the file is not cached; read errors are not caught here.
        /// </summary>
        public virtual byte[] ReadAll(string fileName)
        {
            fileName = GetFilePath(fileName);
            if (IsCached(fileName))
            {
                var data = new byte[0];

                lock (crudLock)
                {
                    data = File.ReadAllBytes(fileName);
                }

                return data;
            }

            return null;
        }

        protected virtual string GetFilePath(string fileName)
        {
            if (fileName != null && fileName.StartsWith(FileNamePrefix, StringComparison.OrdinalIgnoreCase))
            {
                return fileName.Substring(FileNamePrefix.Length);
            }
            return fileName;
        }

        /// <summary>
        /// Copies from the stream's current position and does not dispose the stream, which stays
        /// with the caller.
        /// </summary>
        public string Cache(Stream stream, string originalFileName)
        {
            return Cache(originalFileName, (fileName) =>
            {
                using (var outFileStream = File.Create(fileName))
                {
                    stream.CopyTo(outFileStream);
                }
            });
        }
    }
}
