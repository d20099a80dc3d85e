using System;
using NorvoNo.Reference;

namespace NorvoNo.BL
{
	/// <summary>
	/// Data about a call that has just been made.
	/// </summary>
	[Serializable]
	public class CallLogData
	{
        /// <summary>
		/// The type of entity the call is associated with
		/// </summary>
        public ObjectType EntityType { get; set; }

		/// <summary>
        /// The name of the type of entity the call is associated with (e.g. "Project", "Opportunity")
		/// </summary>
        public string EntityTypeName { get; set; }

		/// <summary>
		/// The Id of the entity the call is associated with
		/// </summary>
		public long EntityId { get; set; }

		/// <summary>
		/// The name of the entity
		/// </summary>
		public string EntityName { get; set; }

		/// <summary>
		/// The phone number used for the call
		/// </summary>
		public string PhoneNumber { get; set; }

		/// <summary>
		/// The description of the phone number used for the call
		/// </summary>
		public string PhoneDescription { get; set; }

		/// <summary>
		/// The time/date the call was initialized
		/// </summary>
		public DateTime DateCallInitializedUtc { get; set; }
	}
}
