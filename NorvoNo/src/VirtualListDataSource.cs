/*
 * Serves a long list from an iterator one page at a time: Get works out which page holds the
 * index, fetches that page if it is not the cached one, and answers from the cache, so only one
 * page stays in memory. The total count is fetched once and cached. Reload and ResetCache clear
 * that state, and NotifyCollectionChanged resets on the foreground runner before raising a Reset
 * event. Get, Reload and ResetCache share one lock over page, cache and count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class VirtualListDataSource<T> : IListDataSource<T>, IReadOnlyList<T>, INotifyCollectionChanged
    {
        private IListIterator<T> iterator;
        /// <summary>
        /// -1 means no page is loaded, which forces a fetch on the next Get.
        /// </summary>
        private int currentPage = -1;
        private int defaultPageSize = 50;
        private int currentPageSize;
        private List<T> cachedItems;
        private int? itemCount;
        private Object listLocker = new Object();

        public VirtualListDataSource(IListIterator<T> iterator, IListIndexer indexer = null)
        {
            this.iterator = iterator;
            Index = indexer;
            currentPageSize = DefaultPageSize;
        }

        /// <summary>
        /// Setting this also changes the page size that Get uses.
        /// </summary>
        public int DefaultPageSize
        {
            get
            {
                return defaultPageSize;
            }
            set
            {
                defaultPageSize = value;
                currentPageSize = value;
            }
        }

        #region IListDataSource implementation
        /// <summary>
        /// Not grouped: zero groups and empty titles, and group indexes are ignored.
        /// </summary>
        public int GroupCount
        {
            get
            {
                return 0;
            }
        }

        public T Get(int groupIndex, int index)
        {
            return Get(index);
        }

        public string GetGroupTitle(int groupIndex)
        {
            return string.Empty;
        }

        public int GetItemCount(int groupIndex)
        {
            return ItemCount;
        }

        public IListIndexer Index
        { get; set; }
        public void Reload()
        {
            lock (listLocker)
            {
                // Unlike ResetCache, this also drops the cached items.
                cachedItems = null;
                currentPage = -1;
                itemCount = null;
            }
        }
        #endregion

        private int ItemCount
        {
            get
            {
                // Fetched from the iterator once, then kept until Reload or ResetCache.
                if (!itemCount.HasValue)
                {
                    itemCount = iterator.ItemCount;
                }
                return itemCount.Value;
            }
        }

        #region IReadOnlyList<T> implementation
        public int Count
        {
            get
            {
                return GetItemCount(0);
            }
        }

        public T this[int index]
        {
            get
            {
                return Get(index);
            }
        }

        internal void ResetCache()
        {
            lock (listLocker)
            {
                // Keeps the old items, but -1 makes the next Get fetch its page again.
                this.currentPage = -1;
                itemCount = null;
            }
        }

        public T Get(int index)
        {
            int pageToLoad;
            lock (listLocker)
            {
                // With page size 50, index 120 falls on page 2, which loads items 100 to 149.
                pageToLoad = index / currentPageSize;
                // Allows pages up to ItemCount divided by the page size. With 120 items, index 149
                // passes and loads page 2; if the iterator returns only the 20 remaining items,
                // the size check below yields default. Index 150 falls on page 3 and is reported
                // as a warning.
                if (pageToLoad <= ItemCount / currentPageSize)
                {
                    if (pageToLoad != currentPage)
                    {
                        cachedItems = iterator.GetItemsRange(pageToLoad * currentPageSize, currentPageSize);
                        currentPage = pageToLoad;
                    }
                }
                else
                {
                    // Index exceeds available items. Needed for emergency detection
                    var ex = new Exception("page exceeds available records");
                    AlrivanServices.CrashReporter.ReportWarning(ex, new Dictionary<string, string>
                    {
                        {"T", typeof(T).Name.ToString() },
                        {"currentPage", currentPage.ToString() },
                        {"currentPageSize", currentPageSize.ToString() },
                        {"cachedItems", cachedItems?.Count.ToString() ?? "cachedItems is null" },
                        {"defaultPageSize", defaultPageSize.ToString() },
                        {"index", index.ToString() },
                        {"pageToLoad", pageToLoad.ToString() },
                        {"ItemCount", ItemCount.ToString() },
                    });
                    return default(T);
                }

                T result = default(T);
                int pageIndex = currentPage * currentPageSize;
                if (
                        index >= pageIndex
                        && index < (pageIndex + currentPageSize)
                        && currentPage != -1
                        && cachedItems != null
                )
                {
                    // Position inside the cached page; on a short last page, later positions stay
                    // at default(T).
                    int cachedIndex = index - pageIndex;
                    if (cachedIndex < cachedItems.Count)
                    {
                        result = cachedItems[cachedIndex];
                    }
                }
                return result;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // ItemCount is read again on every step and each Get takes the lock separately, so the
            // loop is not one atomic pass.
            for (int i = 0; i < ItemCount; i++)
            {
                yield return Get(i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region INotifyCollectionChanged implementation
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        #endregion

        public void NotifyCollectionChanged(bool resetCache)
        {
            // The reset and the event run together on the foreground runner, so listeners re-read
            // only after the cache is cleared.
            ForegroundRunner.Post(() =>
            {
                if (resetCache)
                    ResetCache();
                if (CollectionChanged != null)
                {
                    CollectionChanged.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            });
        }

        protected IForegroundRunner ForegroundRunner
        {
            get
            {
                // Resolved from the container on every access.
                return ServiceContainer.Resolve<IForegroundRunner>(true);
            }
        }
    }
}
