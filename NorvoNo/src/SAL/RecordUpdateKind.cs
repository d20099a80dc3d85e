/*
 * Kinds of change made to a record, including bulk posting and avatar updates.
 */
namespace NorvoNo.SAL
{
    public enum RecordUpdateKind
    {
        Add,
        Update,
        Delete,
        BulkPost,
        Avatar,
    }
}
