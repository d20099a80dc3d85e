/*
 * Implemented by list cells that carry a selected state for bulk selection.
 */
namespace NorvoNo
{
    public interface IBulkSelectionCell
    {
        bool IsSelected { get; set; }
    }
}
