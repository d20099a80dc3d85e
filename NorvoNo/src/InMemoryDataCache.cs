using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL.Contracts;

namespace NorvoNo
{
    /// <summary>
    /// This InMemoryDataCache class implements the IDataCache interface.
    /// IDataCache is an interface for an in-memory data cache such as the DataCache or NSCache in CocoaTouch
    /// </summary>
    public class InMemoryDataCache : IDataCache
    {
        /// <summary>
        /// Each entity type maps to one list; all access to this dictionary goes under
        /// memoryStoreLock.
        /// </summary>
        Dictionary<Type, IEnumerable> memoryStore = new Dictionary<Type, IEnumerable>();
        object memoryStoreLock = new object();

        /// <summary>
        /// Gets a List of items that are cached in memory.
        /// </summary>
        /// <returns>The items.</returns>
        public List<T> GetItems<T>() where T : IEntityId, new()
        {
            lock (memoryStoreLock)
            {
                IEnumerable items;
                if (memoryStore.TryGetValue(typeof(T), out items))
                {
                    // A copy is returned, so callers can change it without touching the cache. A
                    // type that was never cached gives null, not an empty list.
                    return items.Cast<T>().ToList();
                }
            }
            return null;
        }


        private static string GetDictionaryKey(IEntityId entityId)
        {
            // Entities are matched by text id when present, otherwise by numeric id.
            return entityId.EntityTextId ?? entityId.EntityId.ToString();
        }

        /// <summary>
        /// Saves a List of items to the in-memory cache
        /// This method updates or merges the in-memory cache item instead of overwriting
        /// StackOverflow discussion: http://stackoverflow.com/questions/19407770/merge-nonintersecting-arrays-via-linq
        /// </summary>
        public void SaveItems<T>(List<T> items) where T : IEntityId, new()
        {
            // The read and the write take the lock separately, so two concurrent saves of one type
            // can lose one merge.
            var originalItems = GetItems<T>();
            if (originalItems == null)
            {
                originalItems = items.ToList();
            }
            else
            {
                // Duplicate keys in the incoming items make ToDictionary throw.
                var dictionary = items.Cast<IEntityId>().ToDictionary(x => GetDictionaryKey(x));
                for (int i = 0; i < originalItems.Count; i++)
                {
                    var item = originalItems[i];
                    IEntityId updated;
                    // Matching cached items are replaced in place and taken out of the dictionary;
                    // whatever is left over is new and gets appended.
                    if (dictionary.TryGetValue(GetDictionaryKey(item), out updated))
                    {
                        originalItems[i] = (T)updated;
                        dictionary.Remove(GetDictionaryKey(item));
                    }
                }
                if (dictionary.Any())
                {
                    foreach (var valueItem in dictionary)
                    {
                        originalItems.Add((T)valueItem.Value);
                    }
                }
            }

            lock (memoryStoreLock)
            {
                memoryStore[typeof(T)] = originalItems;
            }
        }

        /// <summary>
        /// Invalidates an item from the in-memory cache so that it will not be returned on subsequent data calls.
        /// </summary>
        public void Invalidate<T>() where T : IEntityId, new()
        {
            lock (memoryStoreLock)
            {
                memoryStore.Remove(typeof(T));
            }
        }

        /// <summary>
        /// Invalidates the entire in-memory cache so that no content will be returned on subsequent data calls.
        /// </summary>
        public void InvalidateAll()
        {
            lock (memoryStoreLock)
            {
                memoryStore = new Dictionary<Type, IEnumerable>();
            }
        }
    }
}
