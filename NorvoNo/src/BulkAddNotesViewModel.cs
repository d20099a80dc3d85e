using System.Collections.Generic;

namespace NorvoNo
{
    /// <summary>
    /// The records a bulk add-notes edit applies to; the page saves the note fields for all of them.
    /// </summary>
    public class BulkAddNotesViewModel
    {
        public IEnumerable<long> Ids { get; set; }
        public FullObjectType FullObjectType { get; set; }

        public static BulkAddNotesViewModel Create(FullObjectType fullObjectType, List<long> ids)
        {
            return new BulkAddNotesViewModel() { FullObjectType = fullObjectType, Ids = ids };
        }
    }
}
