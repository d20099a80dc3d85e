using System;
using ProtoBuf;
using Newtonsoft.Json;
using NorvoNo.Glider;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
	/// <summary>
	/// An Alrivan opportunity category.
	/// </summary>
	[Serializable]
	[ProtoContract]
	[EndPoint("OpportunityCategories")]
	public class OpportunityCategory : BusinessEntityBase, ICategory, IEntityId
	{
		/// <summary>
		/// Gets or sets the Alrivan ID.
		/// </summary>
		[ProtoMember(1)]
		[MasterKey]
		public long CATEGORY_ID { get; set; }

		/// <summary>
		/// Gets or sets the name of the opportunity category.
		/// </summary>
		[ProtoMember(2)]
		public string CATEGORY_NAME { get; set; }

		/// <summary>
		/// Gets or sets whether the opportunity category is active.
		/// </summary>
		[ProtoMember(3)]
		public bool ACTIVE { get; set; }

		/// <summary>
		/// Gets or sets the hex color of the opportunity category for tagging in the Alrivan Web app.
		/// </summary>
		[ProtoMember(4)]
		public string BACKGROUND_COLOR { get; set; }

		/// <summary>
		/// Generic ID alias; unlike the other entities it is not hidden from JSON or diffs.
		/// </summary>
		public long EntityId { get { return CATEGORY_ID; } set { CATEGORY_ID = value; } }

		/// <summary>
		/// May return null when CATEGORY_NAME is unset; callers that show it must handle null.
		/// </summary>
		public override string ToString()
		{
			return this.CATEGORY_NAME;
		}
	}
}
