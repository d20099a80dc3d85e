/*
 * Holds one remembered occasion for a contact, with its date and yearly options, exchanged as
 * protobuf or JSON. CONTACT_ID ties the date to its contact through a foreign key, but it has no
 * protobuf number and is excluded from JSON, so only DATE_ID and the occasion fields are carried
 * in messages.
 */
using System;
using Newtonsoft.Json;
using ProtoBuf;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;

namespace NorvoNo.BL
{
	[Serializable]
	[ProtoContract]
	[JsonObject(MemberSerialization.OptOut)]
    [Serializer]
	public class ContactDate : BusinessEntityBase, IRememberDate
	{
		[ProtoMember(1)]
		[MasterKey]
		public long DATE_ID { get; set; }

	    [JsonIgnore]
	    [DiffIgnore]
	    public long EntityId
	    {
            get { return DATE_ID; }
            set { DATE_ID = value; }
	    }

		[ProtoMember(2)]
		[Filterable(ResourceName.OccasionName)]
        [Editable]
		public string OCCASION_NAME { get; set; }

		/// <summary>
		/// The date is nullable, so an occasion can be stored with only a name.
		/// </summary>
		[ProtoMember(3)]
        [Editable]
		public DateTime? OCCASION_DATE { get; set; }

		[ProtoMember(4)]
        [Editable]
		public bool REPEAT_YEARLY { get; set; }

		[ProtoMember(5)]
		public bool CREATE_TASK_YEARLY { get; set; }

		[JsonIgnore]
		[ForeignKey(typeof(Contact))]
		public long CONTACT_ID { get; set; }
	}
}
