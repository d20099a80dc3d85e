using ProtoBuf;
using System;
using Newtonsoft.Json;

namespace NorvoNo.BL
{
	/// <summary>
	/// A Document Template is metadata about templates stored in Alrivan.
	/// </summary>
	[ProtoContract]
	[Serializable]
	[JsonObject(MemberSerialization.OptOut)]
	[NorvoNo.Glider.EndPoint("DocumentTemplates")]
    public class DocumentTemplate : NorvoNo.BL.Contracts.IEntityId
    {
		#region Properties

		/// <summary>
		/// The unique database identifier of the document template.
		/// </summary>
		[ProtoMember(1)]
		public long TEMPLATE_ID { get; set; }

		/// <summary>
		/// For use with lookup templates. This is the unique ID of the lookup.
		/// </summary>
		[ProtoMember(2)]
		public long? LOOKUP_TEMPLATE_ID { get; set; }

		/// <summary>
		/// Document template name
		/// </summary>
		[ProtoMember(3)]
		public string TEMPLATE_NAME { get; set; }

		/// <summary>
		/// Related object name
		/// </summary>
		[ProtoMember(4)]
		public string RELATED_OBJECT_NAME { get; set; }

		/// <summary>
		/// 	Type of the template - lookup (true) or normal (false)
		/// </summary>
		[ProtoMember(5)]
		public bool IS_LOOKUP { get; set; }

		#endregion
		#region Read Only Properties

		/// <summary>
		/// EntityId is an alias of TEMPLATE_ID, so setting either changes both.
		/// </summary>
		public long EntityId
		{
			get { return TEMPLATE_ID; }
			set { TEMPLATE_ID = value; }
		}

		/// <summary>
		/// Templates have no text id; this always returns null.
		/// </summary>
		public string EntityTextId
		{
			get { return null; }
		}

		#endregion

		/// <summary>
		/// Returns the object's string format
		/// </summary>
		/// <returns>Returns template name</returns>
		public override string ToString()
		{
			// Returns null when TEMPLATE_NAME is not set.
			return TEMPLATE_NAME;
		}

	}
}
