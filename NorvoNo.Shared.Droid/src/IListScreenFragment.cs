using NorvoNo.Reference;
using System;

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Common interface for screen fragment with list of items
    /// </summary>
    public interface IListScreenFragment
    {
        /// <summary>
        /// Occurs when link item has been selected
        /// </summary>
        event Action<LinkParameters> LinkSelected;

        /// <summary>
        /// Settable so the host can hand the fragment its link context before it is shown.
        /// </summary>
        LinkParameters LinkParameters { get; set; }

        /// <summary>
        /// Read-only, so implementers fix which record type the list holds; it describes the items
        /// selected through LinkSelected.
        /// </summary>
        ObjectType RecordType { get; }
    }
}
