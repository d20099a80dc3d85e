/*
 * Exposes a record id with edit, delete and completion flags for a related task item.
 */
namespace NorvoNo
{
    public interface IRelatedTaskItem
    {
        bool CanEdit { get; set; }
        bool ActivityCompleted { get; set; }
        bool CanDelete { get; set; }
        long RecordId { get; set; }
    }
}
