/*
 * Presents a grouped iterator as a paged list source. Each group gets its own
 * VirtualListDataSource over a GroupedListGroupIterator, created on first access, so every group
 * pages and caches on its own. Group counts, titles and item counts are read from the iterator
 * directly.
 */
using System;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class VirtualGroupedListDataSource<T> : IListDataSource<T>
    {
        private IGroupedListIterator<T> iterator;
        private VirtualListDataSource<T>[] groupDataSources;

        public VirtualGroupedListDataSource(IGroupedListIterator<T> iterator, IListIndexer indexer = null)
        {
            this.iterator = iterator;
            Index = indexer;
        }
        #region IListDataSource implementation
        public int GroupCount
        {
            get
            {
                return iterator.GroupCount;
            }
        }

        public T Get(int groupIndex, int index)
        {
            // The cache array grows when the iterator reports more groups, but it never shrinks.
            if (groupDataSources == null || groupDataSources.Length < GroupCount)
                Array.Resize(ref groupDataSources, GroupCount);
            // A group index past the end yields default(T) rather than throwing.
            if (groupIndex >= GroupCount)
            {
                return default(T);
            }
            else
            {
                if (groupDataSources[groupIndex] == null)
                {
                    groupDataSources[groupIndex] =
                        new VirtualListDataSource<T>(new GroupedListGroupIterator<T>(iterator, groupIndex));
                }
                return groupDataSources[groupIndex].Get(index);
            }
        }

        public string GetGroupTitle(int groupIndex)
        {
            return iterator.GetGroupTitle(groupIndex);
        }

        public int GetItemCount(int groupIndex)
        {
            return iterator.GetItemCount(groupIndex);
        }

        public IListIndexer Index
        { get; private set; }
        /// <summary>
        /// Only clears the caches of groups already created; the array itself is not reset.
        /// </summary>
        public void Reload()
        {
            if (groupDataSources != null)
            {
                foreach (var source in groupDataSources)
                {
                    if (source != null)
                    {
                        source.Reload();
                    }
                }
            }
        }
        #endregion

    }
}
