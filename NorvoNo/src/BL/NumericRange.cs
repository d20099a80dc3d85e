using System;
using ProtoBuf;

namespace NorvoNo.BL
{
	/// <summary>
	/// Represents a range between numbers
	/// </summary>
	[Serializable]
	[ProtoContract]
	public class NumericRange
	{
		/// <summary>
		/// Gets or sets the min value for the range
		/// </summary>
		[ProtoMember(1)]
		public int MIN { get; set; }

		/// <summary>
		/// Gets or sets the max value for the range
		/// </summary>
		[ProtoMember(2)]
		public int MAX { get; set; }
	}
}
