using NorvoNo.BL;

namespace NorvoNo
{
    /// <summary>
    /// Contains info about a new object that can be added to another.
    /// </summary>
    public class RelatedAddOption
    {
        /// <summary>
        /// The object name of the object that can be added and for which the relationship type
        /// is derived (i.e. CONTACT, OPPORTUNITY)
        /// </summary>
        public string ObjectName { get; set; }

        /// <summary>
        /// True if the object is a lookup field otherwise false if it's a link relationship.
        /// </summary>
        public bool IsLookupRelationship { get; set; }

        /// <summary>
        /// The lookup field name if the relationship is <see cref="IsLookupRelationship"/> is
        /// true.  If <see cref="IsLookupRelationship"/> is false this property does not apply.
        /// </summary>
        public string LookupFieldName { get; set; }

        /// <summary>
        /// Gets whether the relationship type is an audio note.
        /// </summary>
        public bool IsAudioNote { get; set; }
    }
}
