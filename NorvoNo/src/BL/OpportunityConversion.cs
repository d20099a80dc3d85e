using System;
using ProtoBuf;
using NorvoNo.Glider;
using Newtonsoft.Json;
using NorvoNo.Reference;

namespace NorvoNo.BL
{
	/// <summary>
	/// An Alrivan Opportunity that is converted into a project.
	/// </summary>
	[Serializable]
	[ProtoContract]
	[EndPoint("Convert")]
	[JsonObject(MemberSerialization.OptOut)]
	public class OpportunityConversion : IExecutionParameters
	{
		/// <summary>
		/// Gets or sets the name of the project.
		/// </summary>
		[ProtoMember(1)]
		public string PROJECT_NAME { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the opportunity state reason (this particular reason for the associated state).
		/// </summary>
		[ProtoMember(2)]
		public long? OPPORTUNITY_STATE_REASON_ID { get; set; }

		/// <summary>
		/// Gets or sets whether to copy the original opportunity's linked items (such as contacts and notes) to the successfully recreated project.
		/// </summary>
		[ProtoMember(3)]
		public bool COPY_ITEMS_TO_PROJECT { get; set; }

		/// <summary>
		/// Gets or sets the Alrivan ID of the user who will be the new project owner.
		/// If null, the opportunity owner will assume ownership of the new project.
		/// </summary>
		[ProtoMember(4)]
		public int? PROJECT_OWNER { get; set; }

		/// <summary>
		/// Conversion is sent as a create-and-update execution, since it changes the opportunity
		/// and creates a project in one call.
		/// </summary>
		public ExecutionMethod ExecutionMethod { get { return ExecutionMethod.CreateAndUpdate; } }
	}
}
