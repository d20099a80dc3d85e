using NorvoNo.BL.Contracts;

namespace NorvoNo.ViewModels
{
    /// <summary>
    /// A saveable view model that also supports delete and tells new records apart from existing
    /// ones.
    /// </summary>
    public interface IEditableViewModel : ISaveableViewModel
    {
        /// <summary>
        /// Returns whether the delete succeeded.
        /// </summary>
        bool Delete();

        bool IsNew { get; }

        /// <summary>
        /// Valid only for existing objects, no in-memory counterpart exists for new objects.
        /// </summary>
        long ObjectID { get; }
    }
}
