using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.Glider
{
    /// <summary>
    /// Pages through a list: GetItemsRange with offset 20 and limit 10 asks for items 20 to 29.
    /// </summary>
    public interface IListIterator<T>
    {
        /// <summary>
        /// Gets the number of items that can be loaded from the iterator
        /// </summary>
        int ItemCount { get; }

        /// <summary>
        /// Loads a range of items from the given group
        /// </summary>
        /// <param name="offset">The offset to start the range from</param>
        /// <param name="limit">The number of items to return</param>
        /// <returns>List representing a subset of items from the entire list</returns>
        List<T> GetItemsRange(int offset, int limit);
    }
}
