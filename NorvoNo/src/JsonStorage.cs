/*
 * Persists a list of entities of one type as a single JSON file in an IFileCache. Every write
 * reads the full list, changes it in memory, serializes the whole list and caches it again under
 * the same name, so each call sees the previous call's result. An ID of 0 marks an item as new and
 * gets the next free ID; failures while writing are reported as warnings and swallowed, not
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NorvoNo.BL.Contracts;

namespace NorvoNo {
    public class JsonStorage<T> where T : class, IBusinessEntity {
        readonly IFileCache fileCache;
        readonly string fileNamePrefix;

        public JsonStorage(IFileCache fileCache, string fileNamePrefix = null) {
            this.fileCache = fileCache;
            this.fileNamePrefix = fileNamePrefix;
        }

        /// <summary>
        /// Scans the whole stored list; returns null when no item has the ID.
        /// </summary>
        public T Get(long id) {
            return GetAll().FirstOrDefault(x => x.ID == id);
        }

        public List<T> GetAll() {
            // A null read becomes an empty list, so callers get no null.
            return fileCache.ReadAll<List<T>>(FileName) ?? new List<T>();
        }

        public void Save(T item) {
            bool isNew = item.ID == 0;

            var existing = GetAll();
            // An item with a nonzero ID that is not stored is appended with its ID kept; a found
            // one is replaced in place, keeping its position.
            var existingItem = isNew ? null : existing.FirstOrDefault(x => x.ID == item.ID);

            if (existingItem != null) {
                existing[existing.IndexOf(existingItem)] = item;
            }
            else {
                if (isNew) {
                    item.ID = GetNextId(existing);
                }
                existing.Add(item);
            }

            var existingJson = JsonConvert.SerializeObject(existing);
            ExecuteCacheUpdate(() => fileCache.Cache(existingJson, FileName), "Failed to save single item.");
        }

        public void Save(List<T> items, bool overwriteExisting = false) {
            var results = new List<T>();

            // Overwriting writes exactly the given list, even an empty one, whereas a merge of an
            // empty list returns without writing.
            if (overwriteExisting) {
                results = items;
            }
            else {
                if (!items.Any()) {
                    return;
                }

                var existing = GetAll();
                var newItems = new List<T>();
                foreach (var item in items) {
                    var isNew = item.ID == 0;

                    // Lookup is against stored items only, so two unstored items sharing a nonzero
                    // ID are both appended.
                    var existingItem = isNew ? null : existing.FirstOrDefault(x => x.ID == item.ID);

                    if (existingItem != null) {
                        existing[existing.IndexOf(existingItem)] = item;
                    }
                    else {
                        if (isNew) {
                            // Each new item gets the highest ID among stored items and this call's
                            // additions plus one, e.g. stored max 5 gives 6, then 7.
                            item.ID = Math.Max(GetNextId(newItems), GetNextId(existing));
                        }

                        newItems.Add(item);
                    }
                }

                // Stored items keep their order and new ones follow, e.g. stored [1, 2] plus one
                // new item gives [1, 2, 3].
                results.AddRange(existing);
                results.AddRange(newItems);
            }


            var existingJson = JsonConvert.SerializeObject(results);
            ExecuteCacheUpdate(() => fileCache.Cache(existingJson, FileName), "Failed to save list of items.");
        }

        public void Delete(long id) {
            var items = GetAll();
            var item = items.FirstOrDefault(x => x.ID == id);
            // Nothing is written when the ID is absent.
            if (item == null) {
                return;
            }

            items.Remove(item);
            var existingJson = JsonConvert.SerializeObject(items);
            ExecuteCacheUpdate(() => fileCache.Cache(existingJson, FileName), "Failed to delete single item.");
        }

        public void Delete(T item) {
            var items = GetAll();
            var itemToDelete = items.FirstOrDefault(x => x.ID == item.ID);
            if (itemToDelete == null) {
                return;
            }

            items.Remove(itemToDelete);
            var existingJson = JsonConvert.SerializeObject(items);
            ExecuteCacheUpdate(() => fileCache.Cache(existingJson, FileName), "Failed to delete single item.");
        }

        public void Delete(List<T> items) {
            if (!items.Any()) {
                return;
            }

            var existing = GetAll();
            // Matches by ID only; the given objects need not be the stored instances.
            var idsToDelete = items.Select(x => x.ID).ToArray();
            existing.RemoveAll(x => idsToDelete.Contains(x.ID));

            var existingJson = JsonConvert.SerializeObject(existing);
            ExecuteCacheUpdate(() => fileCache.Cache(existingJson, FileName), "Failed to delete single item.");
        }

        public void DeleteAll() {
            // Removes the whole cache entry rather than writing an empty list.
            ExecuteCacheUpdate(() => fileCache.Remove(FileName), "Failed to delete all items.");
        }

        void ExecuteCacheUpdate(Action updateAction, string errorMessage = null) {
            try {
                updateAction();
            }
            catch (Exception ex) {
                AlrivanServices.CrashReporter.ReportWarning(ex);
            }
        }

        /// <summary>
        /// Returns null after reporting a failure.
        /// </summary>
        string ExecuteCacheRead(Func<string> readAction, string errorMessage = null) {
            try {
                return readAction();
            }
            catch (Exception ex) {
                AlrivanServices.CrashReporter.ReportWarning(ex);
            }

            return null;
        }

        /// <summary>
        /// Returns the highest ID plus one, e.g. IDs [2, 5] give 6, and 1 for an empty list.
        /// </summary>
        long GetNextId(List<T> existingItems) {
            if (existingItems.Count == 0) {
                return 1;
            }

            return existingItems.Select(x => x.ID).Max() + 1;
        }

        /// <summary>
        /// Prefix and type name joined by an underscore, e.g. prefix Queue and type Foo give
        /// Queue_Foo; a blank prefix gives just Foo.
        /// </summary>
        string FileName {
            get {
                if (string.IsNullOrWhiteSpace(fileNamePrefix)) {
                    return typeof(T).Name;
                }

                return fileNamePrefix + "_" + typeof(T).Name;
            }
        }
    }
}
