/*
 * Presents one group of a grouped iterator as a flat iterator by forwarding count and range
 * requests with the fixed group index.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NorvoNo.Glider
{
	public class GroupedListGroupIterator<T> : IListIterator<T>
	{
		IGroupedListIterator<T> iterator;
		int groupIndex;

		public GroupedListGroupIterator (IGroupedListIterator<T> iterator, int groupIndex)
		{
			this.iterator = iterator;
			this.groupIndex = groupIndex;
		}

		public int ItemCount {
			get {
				return iterator.GetItemCount (groupIndex);
			}
		}

		public List<T> GetItemsRange (int offset, int limit)
		{
			return iterator.GetItemsRange (groupIndex, offset, limit);
		}
	}
}
