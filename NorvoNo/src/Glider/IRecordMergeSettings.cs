/*
 * Picks a strategy for conflicting diffs, with separate calls for property and graph conflicts,
 * taking mine first, then theirs.
 */
namespace NorvoNo.Glider
{
    public interface IRecordMergeSettings
    {
        ConflictResolutionStrategy ResolvePropertyConflict(RecordPropertyDiff myChange, RecordPropertyDiff theirChange);
        ConflictResolutionStrategy ResolveGraphConflict(RecordPropertyDiff myChange, RecordPropertyDiff theirChange);
    }
}
