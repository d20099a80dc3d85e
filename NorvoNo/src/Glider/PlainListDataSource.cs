/*
 * Flattens a grouped source into one list of positions, where each non-empty group starts with a
 * header row followed by its items, capped at maxGroupLength plus a load-all row. sectionOffsets
 * holds each group's header position, or -1 for an empty group. GetGroupIndexForPosition maps a
 * position back to its group, and Get subtracts the header offset to reach the inner item. With no
 * groups, positions pass straight to group 0.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;

namespace NorvoNo.Glider
{
	public class PlainListDataSource<T> : IListDataSource<T> where T: class
	{
		private IListDataSource<T> dataSource;
		private int maxGroupLength;
		private int itemCount;
		List<int> sectionOffsets = new List<int> ();				
		int loadMoreItemPosition = -1;
		HashSet<int> placeholderPositions = new HashSet<int> ();

		public PlainListDataSource(IListDataSource<T> dataSource, int maxGroupLength = Constants.DefaultMaxGroupLength)
		{
			this.dataSource = dataSource;
			this.maxGroupLength = maxGroupLength;			
			int totalCount = 0;
			// Example: group counts 3, 0 and 12 with maxGroupLength 10 give offsets 0, -1 and 4,
			// and a total of 4 + 1 + 10 + 1 = 16.
			for (int groupIndex = 0; groupIndex < dataSource.GroupCount; groupIndex++) {
				sectionOffsets.Add (totalCount);
	
				int count = dataSource.GetItemCount (groupIndex);
				if (count == 0)
					sectionOffsets [groupIndex] = -1;
				else
					++totalCount;

				if (maxGroupLength > 0 && count > maxGroupLength) {
					totalCount += maxGroupLength;
					++totalCount;
				} else
					totalCount += count;
			}
			if (dataSource.GroupCount > 0)
				itemCount = totalCount;
			else
				itemCount = dataSource.GetItemCount (0);
		}

		public GroupedListItemKind GetItemKind (int position)
		{
			if (placeholderPositions.Contains (position))
				return GroupedListItemKind.Placeholder;

			if (position == loadMoreItemPosition) {
				return GroupedListItemKind.LoadMore;
			}

			if (position >= 0 && sectionOffsets.Contains (position))
				return GroupedListItemKind.Section;

			T item = Get (position);
			if (item == null) {
				// Once a position is added here, it is answered from the set at the top of this
				// method on every later call.
				placeholderPositions.Add (position);
				return GroupedListItemKind.Placeholder;
			}

			IUsedWithLoadMoreStrategy itemAsLoadMore = item as IUsedWithLoadMoreStrategy;	
			if (itemAsLoadMore != null && itemAsLoadMore.IsLoadMore) {				
				loadMoreItemPosition = position;
				return GroupedListItemKind.LoadMore;
			}

			if (sectionOffsets.Count == 0)
				return GroupedListItemKind.Item;

			int groupIndex = GetGroupIndexForPosition (position);
			if (groupIndex < 0)
				return GroupedListItemKind.Unknown;
				
			int groupOffset = sectionOffsets [groupIndex];
			if (groupOffset == position)
				return GroupedListItemKind.Section;

			// In a capped group the header sits at offset, the items at offset+1 through
			// offset+maxGroupLength, and the load-all row at offset+maxGroupLength+1.
			if (maxGroupLength > 0 && dataSource.GetItemCount (groupIndex) > maxGroupLength && position - groupOffset - 1 == maxGroupLength)
				return GroupedListItemKind.LoadAll;

			return GroupedListItemKind.Item;
		}

		public string GetSectionTitle (int position)
		{
			if (sectionOffsets.Count == 0)
				return string.Empty;
			
			int groupIndex = GetGroupIndexForPosition (position);
			if (groupIndex < 0)
				return string.Empty;						
			return dataSource.GetGroupTitle (groupIndex);
		}

		public string GetLoadMoreTitle (int position)
		{
			if (sectionOffsets.Count == 0)
				return string.Empty;

			int groupIndex = GetGroupIndexForPosition (position);
			if (groupIndex < 0)
				return string.Empty;

			return string.Format(ResourceName.LoadAllFormat_XItems3DotsLabel.ToLocalized (), dataSource.GetItemCount (groupIndex));
		}

		public T Get (int index)
		{
			return Get (0, index);
		}

		public int Count 
		{
			get
			{
				return itemCount;
			}
		}

		public bool HasSections
		{
			get
			{
				return sectionOffsets.Count > 0;
			}
		}
 

		#region IListDataSource implementation

		/// <summary>
		/// Reports no groups so consumers treat the flattened result as one list; GetItemCount
		/// ignores its argument.
		/// </summary>
		public int GroupCount { get { return 0; } }

		public T Get (int groupIndex, int index)
		{
			if (sectionOffsets.Count == 0)
				return dataSource.Get (0, index);

			int sectionIndex = GetGroupIndexForPosition (index);
			if (sectionIndex < 0)
				return null;
			int sectionOffset = sectionOffsets [sectionIndex] + 1;
			int indexInSection = index - sectionOffset;
			if (indexInSection < 0 || indexInSection >= dataSource.GetItemCount (sectionIndex))
				return null;

			return dataSource.Get (sectionIndex, indexInSection);
		}

		public string GetGroupTitle (int groupIndex)
		{
			return "";
		}

		public int GetItemCount (int groupIndex)
		{
			return itemCount;
		}

		public IListIndexer Index
		{
			get
			{
				return dataSource.Index;
			}
		}

		#endregion

		/// <summary>
		/// Returns the last non-empty group whose header is at or before the position, skipping -1
		/// entries, or -1 if the position comes before every header. Example: offsets 0, -1 and 4
		/// map position 2 to group 0 and position 7 to group 2.
		/// </summary>
		public int GetGroupIndexForPosition (int position)
		{
			int result = -1;
			for (int i = 0; i < sectionOffsets.Count; i++) {
				int offset = sectionOffsets[i];
				if (offset == position) {
					result = i;
					break;
				}
				if (offset > position)
					break;
				if (offset >= 0)
					result = i;
			}
			return result;
		}
	}
}
