/*
 * Carries two protobuf-serialized strings per option: a value and its display text.
 */
using ProtoBuf;

namespace NorvoNo.BL
{
	[ProtoContract]
	public class DropdownOption
	{
		#region Properties

		[ProtoMember(1)]
		public string OPTION_VALUE { get; set; }

		[ProtoMember(2)]
		public string OPTION_DISPLAY { get; set; }

		#endregion
	}
}
