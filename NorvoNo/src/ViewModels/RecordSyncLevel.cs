namespace NorvoNo.ViewModels
{
    /// <summary>
    /// How much of a record to sync, and Regular syncs neither the full nor the quick set.
    /// </summary>
    public enum RecordSyncLevel
    {
        Regular,
        /// <summary>
        /// Synchronize all child objects of the record
        /// </summary>
        Full,
        /// <summary>
        /// Synchronize main record but not its child records (except those required for record to be valid).
        /// </summary>
        Quick
    }
}
