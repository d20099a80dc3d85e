namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Lets an activity redraw its drawer header.
    /// </summary>
    public interface IHeaderUpdater
    {
        /// <summary>
        /// Called by the DrawerSelectionListener to notify the activity to change headers
        /// </summary>
        void UpdateHeader();
    }
}
