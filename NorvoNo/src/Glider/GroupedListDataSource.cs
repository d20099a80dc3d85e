/*
 * Wraps another grouped list source, hiding groups that have no items and capping each visible
 * group at maxGroupLength rows plus one trailing load-all row. The constructor snapshots the
 * non-empty groups and their counts into sections once, so later count changes in the inner source
 * are not seen. Visible group indexes map through sections to real indexes. When there are no
 * sections, calls fall through to the inner source's group 0.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo.Glider
{
	public class GroupedListDataSource<T> : IListDataSource<T>
	{
		private struct Section
		{
			public int RealGroupIndex;
			public int ItemCount;
		}

		private IListDataSource<T> dataSource;
		private int maxGroupLength;
		private List<Section> sections;

		public GroupedListDataSource(IListDataSource<T> dataSource, int maxGroupLength = Constants.DefaultMaxGroupLength)
		{
			this.dataSource = dataSource;
			this.maxGroupLength = maxGroupLength;
			sections = new List<Section>();
			for (int realGroupIndex = 0; realGroupIndex < dataSource.GroupCount; realGroupIndex++) {
				var itemCount = dataSource.GetItemCount (realGroupIndex);
				if (itemCount > 0) {
					sections.Add (new Section  { RealGroupIndex = realGroupIndex, ItemCount = itemCount });
				}
			}
		}

		public bool IsLoadAllItem(int groupIndex, int index)
		{
			// Example: with maxGroupLength 10 and a group of 25 items, GetItemCount returns 11 and
			// index 10 is the load-all row. A group of exactly 10 items gets no load-all row.
			if (dataSource.GroupCount > 0 && maxGroupLength > 0 && GetTotalItemCount(groupIndex) > maxGroupLength && index >= maxGroupLength)
				return true;
			return false;
		}

		public string GetLoadAllTitle(int groupIndex)
		{
			if (sections.Count == 0)
				return string.Empty;
			return string.Format (ResourceName.LoadAllFormat_XItems3DotsLabel.ToLocalized (), GetTotalItemCount(groupIndex));
		}

		public bool IsLoadMoreItem(int groupIndex, int index)
		{
			Get (groupIndex, index);
			return false;
		}

		public bool IsPlaceholderItem(int groupIndex, int index)
		{
			return Get (groupIndex, index) == null;
		}

		public int GetRealGroupIndex (int groupIndex)
		{
			// With no non-empty sections, the given index passes through unchanged.
			if (GroupCount == 0)
				return groupIndex;
			return sections [groupIndex].RealGroupIndex;
		}

		private int GetTotalItemCount (int groupIndex)
		{
			if (GroupCount == 0)
				return dataSource.GetItemCount (0);
			return sections [groupIndex].ItemCount;
		}

		public int GroupCount 
		{ 
			get
			{
				return sections.Count;
			}
		}

		public T Get (int groupIndex, int index)
		{
			if (IsLoadAllItem (groupIndex, index))
				return default (T);

			if (sections.Count > 0)
				return dataSource.Get (sections [groupIndex].RealGroupIndex, index);
			return dataSource.Get (0, index);
		}

		public string GetGroupTitle (int groupIndex)
		{
			if (GroupCount == 0)
				return null;
			return dataSource.GetGroupTitle (sections [groupIndex].RealGroupIndex);
		}

		public int GetItemCount (int groupIndex)
		{
			var count = GetTotalItemCount (groupIndex);
			// An inner source with no groups is never capped.
			if (dataSource.GroupCount == 0)
				return count;
			if (maxGroupLength > 0 && count > maxGroupLength)
				return maxGroupLength + 1;
			return count;
		}

		public IListIndexer Index
		{
			get
			{
				return dataSource.Index;
			}
		}
	}
}
