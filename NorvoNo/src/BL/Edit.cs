using ProtoBuf;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorvoNo.BL
{
	/// <summary>
	/// Layout of a record's edit screen: its sections, hide rules and a message shown at the top.
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class Edit : IEntitySectionParent, ILayoutRulesParent
	{
		#region Properties

		/// <summary>
		/// Edit Record Type
		/// </summary>
		[ProtoMember(1)]
		public string RECORD_TYPE { get; set; }

		/// <summary>
		/// Record Id
		/// </summary>
		[ProtoMember(2)]
		public long RECORD_ID { get; set; }

		/// <summary>
		/// Edit sections
		/// </summary>
		[ProtoMember(3)]
		public List<EntitySection> SECTIONS { get; set; }

		/// <summary>
		/// Hide Section/Field Rules
		/// </summary>
		[ProtoMember(4)]
		public List<ScreenLayoutRule> LAYOUT_RULES { get; set; }

		/// <summary>
		/// Text the should display at the top of the record edit page
		/// </summary>
		[ProtoMember(5)]
		public string TOP_MESSAGE { get; set; }
        #endregion
	}
}
