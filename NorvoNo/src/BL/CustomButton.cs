using ProtoBuf;
using System;

namespace NorvoNo.BL
{
	/// <summary>
	/// A button shown in a record header; BUTTON_TYPE is kept as raw text and parsed on demand.
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class CustomButton
	{
		#region Properties

		/// <summary>
		/// Custom Button ID
		/// </summary>
        [ProtoMember(1)]
        public long BUTTON_ID { get; set; }

		/// <summary>
		/// Custom button type (possible values: 'Hyperlink', 'CloudAppHomePage', 'CloudAppObjectPage', 'InternalLink')
		/// </summary>
		[ProtoMember(2)]
		public string BUTTON_TYPE { get; set; }

		/// <summary>
		/// Required for Hyperlink (external user URL), CloudAppHomePage and CloudAppObjectPage
		/// </summary>
		[ProtoMember(3)]
		public string HYPERLINK_URL { get; set; }

		/// <summary>
		/// Name of MDI icon used by the button
		/// </summary>
		[ProtoMember(4)]
		public string ICON { get; set; }

		/// <summary>
		/// Display label of the button
		/// </summary>
		[ProtoMember(5)]
		public string LABEL { get; set; }

		/// <summary>
		/// Custom button type parsed from BUTTON_TYPE (default value if it cannot be parsed)
		/// </summary>
		public CustomButtonType? ButtonType
		{
			// Parsing is case sensitive; a null, empty or unknown BUTTON_TYPE yields the enum's
			// default value, not null, so the getter never returns null.
			get
			{
				CustomButtonType type;
				return Enum.TryParse(BUTTON_TYPE, out type) ? type : default(CustomButtonType);
			}
		}
		#endregion

	}
}
