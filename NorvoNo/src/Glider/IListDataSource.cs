
namespace NorvoNo.Glider
{
    /// <summary>
    /// Covariant in T, so a source of a derived type can be used as a source of its base type.
    /// </summary>
    public interface IListDataSource<out T>
    {
        /// <summary>
        /// How many groups of objects the model has.
        /// </summary>
        int GroupCount { get; }

        /// <summary>
        /// Gets an object from the model at the specified group and index.
        /// </summary>
        /// <param name="groupIndex">The index of the group</param>
        /// <param name="index">The zero-based index of the object being requested</param>
        /// <returns></returns>
        T Get(int groupIndex, int index);

        /// <summary>
        /// Gets the name of the given group
        /// </summary>
        /// <param name="groupIndex"></param>
        /// <returns></returns>
        string GetGroupTitle(int groupIndex);


        /// <summary>
        /// Gets the item count of the given group.
        /// </summary>
        /// <param name="groupIndex">the group index to query</param>
        /// <returns></returns>
        int GetItemCount(int groupIndex);

        /// <summary>
        /// ORM-like indexer
        /// </summary>
        IListIndexer Index { get; }
    }
}
