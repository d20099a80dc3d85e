namespace NorvoNo.BL
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    /// Dto for a complete list of all the tags of the entity
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class Tags
    {
        /// <summary>
        /// The complete tag list for the entity, so it replaces the whole set rather than adding to
        /// it.
        /// </summary>
        [ProtoMember(1)]
        public List<string> TAGS { get; set; }
    }
}
