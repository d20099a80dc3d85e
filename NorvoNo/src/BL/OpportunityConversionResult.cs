using System;
using System.Collections.Generic;
using ProtoBuf;

namespace NorvoNo.BL
{
	/// <summary>
	/// The result of an Alrivan Opportunity that is converted into a Project.
	/// </summary>
	[Serializable]
	[ProtoContract]
	public class OpportunityConversionResult : IResult<Opportunity>, IResult<Project>
	{
		/// <summary>
		/// Gets or sets a client-side representation of the server-side opportunity model.
		/// </summary>
		[ProtoMember(1)]
		public Opportunity OPPORTUNITY { get; set; }

		/// <summary>
		/// Gets or sets a client-side representation of the server-side project model.
		/// </summary>
		[ProtoMember(2)]
		public Project PROJECT { get; set; }

		/// <summary>
		/// Either list is empty rather than null when its object is missing, so callers of both
		/// result views can iterate without null checks.
		/// </summary>
		List<Opportunity> IResult<Opportunity>.Items { get { return OPPORTUNITY.ToListIfNotNull(); } }

		List<Project> IResult<Project>.Items { get { return PROJECT.ToListIfNotNull(); } }
	}
}
