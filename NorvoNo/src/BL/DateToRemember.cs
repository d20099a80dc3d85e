using ProtoBuf;
using System;

namespace NorvoNo.BL
{
	/// <summary>
	/// Represents a single date to remember associate with a contact
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class DateToRemember
	{
		/// <summary>
		/// The unique ID of the date to remember
		/// </summary>
		[ProtoMember(1)]
		public long? DATE_ID { get; set; }

		/// <summary>
		/// Occasion name
		/// </summary>
		[ProtoMember(2)]
		public string OCCASION_NAME { get; set; }

		/// <summary>
		/// Date of the occasions
		/// </summary>
		[ProtoMember(3)]
		public DateTime? OCCASION_DATE { get; set; }

		/// <summary>
		/// Repeat yearly flag (true if this date should be repeated year after year, such as a birthday or anniversary)
		/// </summary>
		[ProtoMember(4)]
		public bool REPEAT_YEARLY { get; set; }

		/// <summary>
		/// Create task yearly flag (true if this date should also create a regarding task for that day each year)
		/// </summary>
		[ProtoMember(5)]
		public bool CREATE_TASK_YEARLY { get; set; }

	}
}
