/*
 * Holds option lists as key/display-value pairs split into groups, and answers lookups by
 * position, searches from key to position, and text or key filters over them. An ungrouped list is
 * stored as one inner list, so every accessor indexes groupedItems[group][position] either way,
 * while GroupCount reports -1 for ungrouped data. Filtering builds fresh lists and passes them to
 * the overridable CreateFiltered methods, which lets subclasses return their own type with their
 * own state. Load does nothing here; subclasses that fetch their data fill groupedItems in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.Glider;
using Xamarin.Forms;

namespace NorvoNo.Presentation
{
    /// <seealso cref="IOptionListDataSource" />
    public class ElementListDataSource<TKey, TDisplayValue> : IOptionListDataSource<TKey>, ILoadableListDataSource<object>
    {
        /// <summary>
        /// The outer list holds the groups and each inner list holds the items of one group; when
        /// groupItems is false there is a single inner list.
        /// </summary>
        protected List<List<KeyValuePair<TKey, TDisplayValue>>> groupedItems;
        /// <summary>
        /// Titles are indexed in step with groupedItems; only the grouped constructor sets them, so
        /// they stay null for an ungrouped source.
        /// </summary>
        protected List<string> groupTitles;

        /// <summary>
        /// Chooses grouped behaviour (a real GroupCount, titles carried through filtering) or flat
        /// behaviour (a GroupCount of -1).
        /// </summary>
        protected bool groupItems;

        /// <summary>
        /// Starts with no groups at all, so GetItemCount returns 0 until a subclass fills
        /// groupedItems, for example in Load.
        /// </summary>
        protected ElementListDataSource(bool groupItems = false) 
        {
            this.groupItems = groupItems;
            groupedItems = new List<List<KeyValuePair<TKey, TDisplayValue>>>();
        }

        /// <summary>
        /// Wraps the flat sequence as the single group at index 0; ToList copies the items into a
        /// new list.
        /// </summary>
        public ElementListDataSource(IEnumerable<KeyValuePair<TKey, TDisplayValue>> items)
        {
            groupItems = false;
            groupedItems = new List<List<KeyValuePair<TKey, TDisplayValue>>>{items.ToList()};
        }

        /// <summary>
        /// Keeps the caller's lists themselves rather than copies, so later changes to them show
        /// through this source. groupTitles needs an entry for each group index that GetGroupTitle
        /// or Filter reads.
        /// </summary>
        public ElementListDataSource(List<List<KeyValuePair<TKey, TDisplayValue>>> groupedItems, 
            List<string> groupTitles)
        {
            this.groupItems = true;
            this.groupTitles = groupTitles;
            this.groupedItems = groupedItems; 
        }

        public virtual object Get(int groupIndex, int index)
        {
            // Returns the item's display value, not its key; an index out of range throws from the
            // list indexer.
            return groupedItems[groupIndex][index].Value;
        }

        public virtual string GetValueWhenSelected(int groupIndex, int position)
        {
            var value = groupedItems[groupIndex][position].Value;
            // Goes through the overridable GetDisplayValueAsString so that subclasses can change
            // the text shown for a selected item.
            return GetDisplayValueAsString(value);
        }

        protected virtual string GetDisplayValueAsString(TDisplayValue displayValue)
        {
            // A null display value yields null instead of throwing on ToString.
            if (displayValue == null)
            {
                return null;
            }
            return displayValue.ToString();
        }
        
        public virtual string GetGroupTitle(int groupIndex)
        {
            // Null when no titles were given, as for an ungrouped source.
            return groupTitles?[groupIndex];
        }

        public virtual int GetItemCount(int groupIndex)
        {
            // An empty source reports 0 for any group index instead of throwing; once at least one
            // group exists, the index must be valid.
            return groupedItems.Count == 0 ? 0 : groupedItems[groupIndex].Count;
        }

        /// <summary>
        /// -1 marks an ungrouped list; HasGroups in OptionListDataSourceExtensions tests for
        /// exactly this value.
        /// </summary>
        public int GroupCount => groupItems ? groupedItems.Count : -1;
        public IListIndexer Index => null;

        /// <summary>
        /// Scans the groups in order and returns the first (group, position) whose key equals the
        /// given key, or (-1, -1) when none does. For example, with groups [[a, b], [c]] the key c
        /// gives (1, 0). Equals is called on each stored key, so a null stored key throws.
        /// </summary>
        public Tuple<int, int> GetPosition(TKey key)
        {
            if (groupedItems != null)
            {
                for (var i = 0; i < groupedItems.Count; i++)
                {
                    var item = groupedItems[i];
                    var index = item.FindIndex(x => x.Key.Equals(key));
                    if (index > -1)
                    {
                        return new Tuple<int, int>(i, index);
                    }
                }
            }
            return new Tuple<int, int>(-1, -1);
        }

        public virtual TKey GetKey(int groupIndex, int position)
        {
            return groupedItems[groupIndex][position].Key;
        }

        public virtual void Load()
        {
        }

        /// <summary>
        /// Keeps items whose display text contains the query anywhere, ignoring case; for example,
        /// "an" matches both "Plan" and "ANT". Items whose value or ToString is null are skipped.
        /// Groups left empty are dropped together with their titles, so group indices in the result
        /// can differ from those in the source.
        /// </summary>
        public virtual IOptionListDataSource<TKey> Filter(string query)
        {
            var filteringGroupTitles = new List<string>();
            var filteringGroupItems = new List<List<KeyValuePair<TKey, TDisplayValue>>>();
            for (var i = 0; i < groupedItems.Count; i++)
            {
                var filteringItems = new List<KeyValuePair<TKey, TDisplayValue>>();
                foreach (var item in groupedItems[i])
                {
                    var valueAsString = item.Value?.ToString();
                    if (valueAsString == null)
                    {
                        continue;
                    }
                    if (valueAsString.IndexOf(query, System.StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        filteringItems.Add(item);
                    }
                }

                if (filteringItems.Count > 0)
                {
                    if (groupItems)
                    {
                        filteringGroupTitles.Add(groupTitles[i]);
                    }
                    filteringGroupItems.Add(filteringItems);
                }
            }

            if (groupItems)
            {
                return CreateFiltered(filteringGroupItems, filteringGroupTitles);
            }
            else
            {
                // An ungrouped source has at most one group, so its result is that group's
                // matches, or an empty list when nothing matched.
                return CreateFiltered(filteringGroupItems.FirstOrDefault() ?? new List<KeyValuePair<TKey, TDisplayValue>>());
            }
        }

        /// <summary>
        /// Keeps only items whose key appears in keys, in source order rather than in the order of
        /// keys.
        /// </summary>
        public virtual IOptionListDataSource<TKey> Filter(IEnumerable<TKey> keys)
        {
            var filteringGroupTitles = new List<string>();
            var filteringGroupItems = new List<List<KeyValuePair<TKey, TDisplayValue>>>();
            var keyList = keys.ToList();
            for (var i = 0; i < groupedItems.Count; i++)
            {
                var filteringItems = new List<KeyValuePair<TKey, TDisplayValue>>();
                foreach (var item in groupedItems[i])
                {
                    if (!keyList.Contains(item.Key))
                    {
                        continue;
                    }
                    // Removing the matched key makes each listed key select only its first
                    // occurrence in the source; a key listed twice can match two items.
                    keyList.Remove(item.Key);
                    filteringItems.Add(item);
                }

                if (filteringItems.Count > 0)
                {
                    if (groupItems)
                    {
                        filteringGroupTitles.Add(groupTitles[i]);
                    }
                    filteringGroupItems.Add(filteringItems);
                }
            }

            if (groupItems)
            {
                return CreateFiltered(filteringGroupItems, filteringGroupTitles);
            }
            else
            {
                return CreateFiltered(filteringGroupItems.FirstOrDefault() ?? new List<KeyValuePair<TKey, TDisplayValue>>());
            }
        }

        /// <summary>
        /// Subclasses override both CreateFiltered methods so that filtered results keep their own
        /// type and fields.
        /// </summary>
        protected virtual IOptionListDataSource<TKey> CreateFiltered(List<KeyValuePair<TKey, TDisplayValue>> filteredItems)
        {
            return new ElementListDataSource<TKey, TDisplayValue>(filteredItems);
        }

        protected virtual IOptionListDataSource<TKey> CreateFiltered(
            List<List<KeyValuePair<TKey, TDisplayValue>>> filteredGroupItems,
            List<string> filteredGroupTitles)
        {
            return new ElementListDataSource<TKey, TDisplayValue>(filteredGroupItems, filteredGroupTitles);
        }

        /// <summary>
        /// Looks for an automation id on the pair itself, then on the display value, then on the
        /// key, and returns null when none of them implements IAutomatable.
        /// </summary>
        public string GetAutomationId(int groupIndex, int position)
        {
            var kV = groupedItems[groupIndex][position];
            if (kV is IAutomatable keyValue)
            {
                return keyValue.AutomationId;
            }
            if (kV.Value is IAutomatable displayValue)
            {
                return displayValue.AutomationId;
            }
            if (kV.Key is IAutomatable keayAsValue)
            {
                return keayAsValue.AutomationId;
            }
            return null;
        }
    }
}
