/*
 * Presents a flat list as an ungrouped list data source, and adds extension helpers that read any
 * data source. An ungrouped source reports GroupCount 0 and ignores the group index, so callers
 * read its items through group 0. GroupToList copies one group into a new List, and
 * IsDataSourceEmpty checks whether any group holds items.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo.Glider
{
    public class BasicListDataSource<T> : IListDataSource<T>
    {
        private IList<T> items;

        public BasicListDataSource(IList<T> items)
        {
            this.items = items;
        }

        /// <summary>
        /// Zero groups means no grouping, so helpers such as IsDataSourceEmpty ask for the count of
        /// group 0 instead.
        /// </summary>
        public int GroupCount { get { return 0; } }

        /// <summary>
        /// groupIndex is ignored, and the wrapped list's indexer decides what happens when index is
        /// out of range.
        /// </summary>
        public T Get(int groupIndex, int index)
        {
            return items[index];
        }

        public string GetGroupTitle(int groupIndex)
        {
            return "";
        }

        public int GetItemCount(int groupIndex)
        {
            return items.Count;
        }

        public IListIndexer Index { get; set; }
    }

    public static class DataSourceExtensions
    {
	    /// <summary>
	    /// Null items are dropped, so the returned list can be shorter than GetItemCount; with
	    /// items [a, null, b] it holds [a, b].
	    /// </summary>
	    public static List<T> GroupToList<T>(this IListDataSource<T> dataSource, int groupIndex)
        {
            var list = new List<T>();
            var count = dataSource.GetItemCount(groupIndex);
            for (int i = 0; i < count; i++)
            {
                var item = dataSource.Get(groupIndex, i);
                if (item != null)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Don't Check HasData because that is just used for stopping the sync thread.
        /// </summary>
        public static bool IsDataSourceEmpty<T>(this IListDataSource<T> dataSource)
        {
            // For a grouped source with counts [0, 0, 3], the loop returns false at i = 2; only if
            // every group counts 0 does it fall through to true.
            if ( dataSource.GroupCount > 0 )
            {
                for(int i=0; i < dataSource.GroupCount; i++)
                {
                    if( dataSource.GetItemCount(i) > 0 )
                    {
                        return false;
                    }
                }
            }
            else if (dataSource.GetItemCount(0) > 0)
            {
                return false;
            }
            return true;
        }
    }    
}
