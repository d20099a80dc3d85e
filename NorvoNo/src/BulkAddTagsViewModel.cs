using System.Collections.Generic;

namespace NorvoNo
{
    /// <summary>
    /// The records and the tags of one bulk add-tags action; the page sends them on Done.
    /// </summary>
    public class BulkAddTagsViewModel
    {
        public IEnumerable<long> Ids { get; set; }
        public FullObjectType FullObjectType { get; set; }
        public List<string> AddTags { get; set; } = new List<string>();

        public static BulkAddTagsViewModel Create(FullObjectType fullObjectType, List<long> ids)
        {
            return new BulkAddTagsViewModel() { FullObjectType = fullObjectType, Ids = ids };
        }
    }
}
