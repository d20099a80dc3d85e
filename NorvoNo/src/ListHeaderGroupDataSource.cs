/*
 * Builds grouped list sections from ListHeaderGroup data. Each section is an ItemsHolder with an
 * upper-case header. When a group holds fewer items than its total, a trailing LoadAllHolder is
 * appended, which CompactListItemTemplate renders as a LoadAllCell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NorvoNo.BL;
using NorvoNo.Reference;

namespace NorvoNo
{
    public class ListHeaderGroupDataSource : IEnumerable
    {
        private List<ItemsHolder> innerItems;

        public ListHeaderGroupDataSource(FullObjectType fullObjectType, string viewId, string sortFieldName, SortOrder sortOrder, IEnumerable<ListHeaderGroup> items)
        {
            innerItems = new List<ItemsHolder>();
            foreach (var item in items)
            {
                // GROUP_NAME must not be null, because ToUpperInvariant would throw on it.
                var itemsHolder = new ItemsHolder { Header = item.GROUP_NAME.ToUpperInvariant() };
                if (item.ITEMS?.Any() ?? false)
                {
                    itemsHolder.AddRange(item.ITEMS);
                    // For example, TOTAL_COUNT 25 with 10 loaded items gives 10 rows plus a
                    // load-all row, while 10 of 10 gives none. Groups with no loaded items never
                    // get a load-all row.
                    if (item.TOTAL_COUNT > item.ITEMS.Count)
                    {
                        itemsHolder.Add(new LoadAllHolder
                        {
                            LoadAllOptions = new LoadAllOptions(fullObjectType, viewId, item.GROUP_ID, item.GROUP_NAME, sortFieldName, sortOrder)
                        });
                    }
                }

                innerItems.Add(itemsHolder);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return innerItems.GetEnumerator();
        }
    }
}
