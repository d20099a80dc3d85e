namespace NorvoNo.BL
{
    using NorvoNo.BL.Contracts;
    using ProtoBuf;

    /// <summary>
    /// A field offered for sorting lists; the label is shown and the name is sent.
    /// </summary>
    [ProtoContract]
    public class SortField
    {
        [ProtoMember(1)]
        public string FIELD_LABEL { get; set; }

        [ProtoMember(2)]
        public string FIELD_NAME { get; set; }

        /// <summary>
        /// Returns a string that represents the current object
        /// </summary>
        /// <returns>
        /// A string that represents the current object
        /// </returns>
        public override string ToString()
        {
            // The label is the text shown in sort pickers.
            return this.FIELD_LABEL;
        }
    }
}
