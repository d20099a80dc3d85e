using System;
using ProtoBuf;
using Newtonsoft.Json;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
	/// <summary>
	/// An Alrivan opportunity state reason.
	/// </summary>
	[Serializable]
	[ProtoContract]
	[EndPoint("OpportunityStateReasons")]
	public class OpportunityStateReason : BusinessEntityBase, IEntityId
	{
		/// <summary>
		/// Gets or sets the Alrivan ID of the opportunity state reason.
		/// </summary>
		[ProtoMember(1)]
		[MasterKey]
		public long STATE_REASON_ID { get; set; }

		/// <summary>
		/// Gets or sets the reason for the opportunity state.
		/// </summary>
		[ProtoMember(2)]
		public string STATE_REASON { get; set; }

		/// <summary>
		/// Gets or sets the opportunity state.
		/// </summary>
		[ProtoMember(3)]
		public string FOR_OPPORTUNITY_STATE { get; set; }

		/// <summary>
		/// Generic ID alias over STATE_REASON_ID.
		/// </summary>
		public long EntityId { get { return STATE_REASON_ID; } set { STATE_REASON_ID = value; } }

		/// <summary>
		/// Returns STATE_REASON as is, which may be null and is not trimmed, unlike Note and
		/// Opportunity.
		/// </summary>
		public override string ToString()
		{
			return this.STATE_REASON;
		}
	}
}
