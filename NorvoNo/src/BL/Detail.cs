using ProtoBuf;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorvoNo.BL
{
	/// <summary>
	/// The full detail screen of one record: header plus each tab, sent as one message.
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class Detail
	{
		#region Properties

		/// <summary>
		/// Detail Type
		/// </summary>
        [ProtoMember(1)]
        public string RECORD_TYPE { get; set; }

		/// <summary>
		/// Record Id
		/// </summary>
		[ProtoMember(2)]
		public long RECORD_ID { get; set; }

		/// <summary>
		/// Information about the header section of the record's screen layout
		/// </summary>
		[ProtoMember(3)]
		public DetailHeaderInfo HEADER_INFO { get; set; }

		/// <summary>
		/// Information about the Details tab of the record's screen layout
		/// </summary>
		[ProtoMember(4)]
		public DetailTabInfo DETAIL_TAB_INFO { get; set; }

		/// <summary>
		/// Information about the Related tab of the record's screen layout
		/// </summary>
		[ProtoMember(5)]
		public RelatedTabInfo RELATED_TAB_INFO { get; set; }

		/// <summary>
		/// Information about the Activity tab of the record's screen layout
		/// </summary>
		[ProtoMember(6)]
		public ActivityTabInfo ACTIVITY_TAB_INFO { get; set; }

		/// <summary>
		/// Information about the Milestone tab of the record's screen layout
		/// </summary>
		[ProtoMember(7)]
		public MilestoneTabInfo MILESTONE_TAB_INFO { get; set; }

		/// <summary>
		/// Available tab options for this record
		/// </summary>
		[ProtoMember(8)]
		public List<string> TAB_OPTIONS { get; set; }

		#endregion
	}
}
