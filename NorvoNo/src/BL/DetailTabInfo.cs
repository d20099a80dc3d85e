using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
	/// <summary>
	/// The Details tab: its sections plus the rules that hide sections or fields.
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class DetailTabInfo : IEntitySectionParent, ILayoutRulesParent
	{
		#region Properties

		/// <summary>
		/// Details Tab sections
		/// </summary>
		[ProtoMember(1)]
		public List<EntitySection> SECTIONS { get; set; }

		/// <summary>
		/// Hide Section/Field Rules
		/// </summary>
		[ProtoMember(2)]
		public List<ScreenLayoutRule> LAYOUT_RULES { get; set; }

		#endregion
	}
}
