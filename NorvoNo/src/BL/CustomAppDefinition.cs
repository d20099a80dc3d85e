using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    /// <summary>
    /// Custom App project definition
    /// </summary>
    [ProtoContract]
    [Serializable]
	[NorvoNo.Glider.EndPoint("CustomAppDefinitions")]
    public class CustomAppDefinition : NorvoNo.BL.Contracts.BusinessEntityBase, NorvoNo.BL.Contracts.IEntityId
    {
		#region Properties

		/// <summary>
		/// Unique identifier of the custom app
		/// </summary>
		[Glider.MasterKey]
		[ProtoMember(1)]
		public long CUSTOM_APP_ID { get; set; }

		/// <summary>
		/// Entity identifier, mapped to CUSTOM_APP_ID
		/// </summary>
		[JsonIgnore]
		public long EntityId { get { return CUSTOM_APP_ID; } set { CUSTOM_APP_ID = value; } }

		/// <summary>
		/// App Name
		/// </summary>
		[ProtoMember(2)]
		public string APP_NAME { get; set; }

		/// <summary>
		/// App Description
		/// </summary>
		[ProtoMember(3)]
		public string DESCRIPTION { get; set; }

		/// <summary>
		/// Color - hex
		/// </summary>
		[ProtoMember(4)]
		public string APP_HEX_COLOR { get; set; }

		/// <summary>
		/// App Icon Name
		/// </summary>
		[ProtoMember(5)]
		public string APP_ICON_NAME { get; set; }

		/// <summary>
		/// App Icon SVG
		/// </summary>
		[ProtoMember(6)]
		public string APP_ICON_SVG { get; set; }

		/// <summary>
		/// List of associations defining what objects this custom app relates too
		/// </summary>
		[ProtoMember(7)]
		public List<CustomAppEntityDefinition> OBJECTS { get; set; }

		/// <summary>
		/// Date Created (UTC)
		/// </summary>
		[ProtoMember(8)]
		public DateTime DATE_CREATED_UTC { get; set; }

		/// <summary>
		/// Date Updated (UTC)
		/// </summary>
		[ProtoMember(9)]
		public DateTime DATE_UPDATED_UTC { get; set; }
	    #endregion
    }

	/// <summary>
	/// Custom App - Object Association Definition
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class CustomAppEntityDefinition : NorvoNo.BL.Contracts.BusinessEntityBase
	{
		#region Properties

		/// <summary>
		/// Custom app record that defines this object association
		/// </summary>
		[JsonIgnore]
		[Glider.ForeignKey(typeof(CustomAppDefinition))]
		public long CUSTOM_APP_ID { get; set; }

		/// <summary>
		/// Unique App ID
		/// </summary>
		[ProtoMember(1)]
		public long CUSTOM_APP_OBJECT_ID { get; set; }
		/// <summary>
		/// Name of the object this customapp object definition is for --> e.g. "Organization"
		/// </summary>
		[ProtoMember(2)]
		public string OBJECT_NAME { get; set; }

		/// <summary>
		/// The unique ID of the custom object this references (if any)
		/// </summary>
		[ProtoMember(3)]
		public long? CUSTOM_OBJECT_ID { get; set; }

		/// <summary>
		/// In order relative to the other objects this app references
		/// </summary>
		[ProtoMember(4)]
		public int SORT_ORDER { get; set; }
		#endregion
	}

}
