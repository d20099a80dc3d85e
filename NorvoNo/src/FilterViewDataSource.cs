/*
 * Turns filter groups into an enumerable of ItemsHolder sections for a grouped list. Each section
 * gets the group name in upper case as its header, plus the group's items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NorvoNo.BL;

namespace NorvoNo
{
    public class FilterViewDataSource : IEnumerable
    {
        private List<ItemsHolder> innerItems;

        public FilterViewDataSource(IEnumerable<FilterViewGroup> items)
        {
            innerItems = new List<ItemsHolder>();
            foreach (var item in items)
            {
                // GROUP_NAME must not be null, because ToUpperInvariant would throw. For example,
                // "my filters" becomes "MY FILTERS".
                var itemsHolder = new ItemsHolder { Header = item.GROUP_NAME.ToUpperInvariant() };
                if (item.ITEMS?.Any() ?? false)
                {
                    itemsHolder.AddRange(item.ITEMS);
                }

                // A group with null or empty ITEMS is still added, as a section with a header and
                // no rows.
                innerItems.Add(itemsHolder);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return innerItems.GetEnumerator();
        }
    }
}
