using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
	/// <summary>
	/// The header section of a record's detail screen, with its fields, highlight items, menu
	/// actions, custom buttons and messages.
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class DetailHeaderInfo : IDetailFieldsParent
	{
		#region Properties
		
		/// <summary>
		/// Image URL of the record (supported for Organization, Contact and Project)
		/// </summary>
		[ProtoMember(1)]
        public string IMAGE_URL { get; set; }

		/// <summary>
		/// Unique ID of the current user's follow (will be null if the user is not currently following).
		/// </summary>
		[ProtoMember(2)]
        public long? FOLLOW_ID { get; set; }

		/// <summary>
		/// Whether or not the current user can follow this item (true) or not (false)
		/// </summary>
		[ProtoMember(3)]
		public bool CAN_FOLLOW { get; set; }

		/// <summary>
		/// Whether or not the header has an avatar setting
		/// </summary>
		[ProtoMember(4)]
		public bool ENABLE_AVATAR { get; set; }

		/// <summary>
		/// Whether or not the header has edit ability
		/// </summary>
		[ProtoMember(5)]
		public bool CAN_EDIT { get; set; }

		/// <summary>
		/// Whether or not the header has delete ability
		/// </summary>
		[ProtoMember(6)]
		public bool CAN_DELETE { get; set; }

		/// <summary>
		/// Fields on the top area of the header section
		/// </summary>
		[ProtoMember(7)]
		public List<EntityField> FIELDS { get; set; }

		/// <summary>
		/// Item summary fields along the right side of the header section (e.g. percent complete)
		/// </summary>
		[ProtoMember(8)]
		public List<EntityRenderItem> HIGHLIGHT_RENDER_ITEMS { get; set; }

		/// <summary>
		/// Change responsibility, delete and edit buttons appearing in top right menu of the screen.
		/// </summary>
		[ProtoMember(9)]
		public List<EntityActionMenuItem> ACTION_MENU_ITEMS { get; set; }

		/// <summary>
		/// Custom buttons of the header.
		/// </summary>
		[ProtoMember(10)]
		public List<CustomButton> CUSTOM_BUTTONS { get; set; }

		/// <summary>
		/// Header messages about the record (e.g. Closed Opportunity or Business Partner organization)
		/// </summary>
		[ProtoMember(12)]
		public List<HeaderMessage> HEADER_MESSAGES { get; set; }

		#endregion
	}
}
