/*
 * Pairs a field name with a validation message under ProtoBuf tags 1 and 2; ToString joins them
 * with a colon.
 */
using ProtoBuf;
using NorvoNo.Glider;
using NorvoNo.Reference;

namespace NorvoNo.BL
{
    [ProtoContract, Serializer]
    public class ValidationResult
    {
        [ProtoMember(1)]
        public string FIELD_NAME { get; set; }
        [ProtoMember(2)]
        public string MESSAGE { get; set; }

		public override string ToString()
		{
			return this.FIELD_NAME + ": " + this.MESSAGE;
		}
	}
}
