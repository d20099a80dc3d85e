using System.Collections.Generic;

namespace NorvoNo.Glider
{
    /// <summary>
    /// Group and item indexes start at 0; offset and limit page through one group at a time.
    /// </summary>
    public interface IGroupedListIterator<T>
    {
        /// <summary>
        /// Number of groups to iterate over
        /// </summary>
        int GroupCount { get; }

        /// <summary>
        /// The title of the given group
        /// </summary>
        /// <param name="groupIndex">The index of the group to query</param>
        /// <returns>The title for the given group,</returns>
        string GetGroupTitle(int groupIndex);

        /// <summary>
        /// Gets the number of items in the given group
        /// </summary>
        /// <param name="groupIndex">The index of the group to query</param>
        /// <returns>The item count the the given group</returns>
        int GetItemCount(int groupIndex);

        /// <summary>
        /// Loads a range of items from the given group
        /// </summary>
        /// <param name="groupIndex">The group index to query</param>
        /// <param name="offset">The offset to start the range from</param>
        /// <param name="limit">The number of items to return</param>
        /// <returns></returns>
        List<T> GetItemsRange(int groupIndex, int offset, int limit);
    }
}
