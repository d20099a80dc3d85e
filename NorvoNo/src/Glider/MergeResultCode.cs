/*
 * Merge outcome: Unchanged, which is zero and the default, Merged, or Conflict.
 */
namespace NorvoNo.Glider
{
    public enum MergeResultCode
    {
        Unchanged,
        Merged,
        Conflict
    }
}
