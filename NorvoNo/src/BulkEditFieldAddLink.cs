/*
 * Plain data holder with public setters; RELATIONSHIP_ID may be null, whereas ENTITY_ID defaults
 * to zero when unset.
 */
using NorvoNo.BL;

namespace NorvoNo
{
    public class BulkEditFieldAddLink
    {
        public string OBJECT_NAME { get; set; }
        public long? RELATIONSHIP_ID { get; set; }
        public string DIRECTION { get; set; }
        public long ENTITY_ID { get; set; }
        public string ROLE { get; set; }
        public string DETAILS { get; set; }
    }
}
