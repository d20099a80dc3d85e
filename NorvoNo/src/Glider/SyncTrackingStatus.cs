/*
 * Sync tracking state, with Ok as zero and two non-Ok members.
 */
namespace NorvoNo.Glider
{
    public enum SyncTrackingStatus
    {
        Ok,
        RPSTooHigh,
        TooManySingularRequests
    }
}
