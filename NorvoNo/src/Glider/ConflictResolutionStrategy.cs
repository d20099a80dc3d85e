/*
 * CreateConflict aliases Manual, so both share value zero and compare equal.
 */
namespace NorvoNo.Glider
{
    public enum ConflictResolutionStrategy
    {
        Manual,
        UseMine,
        UseTheirs,
        CreateConflict = Manual
    }
}
