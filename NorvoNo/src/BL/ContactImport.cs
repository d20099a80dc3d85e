/*
 * Wraps a list of contacts posted to the Import/Contacts endpoint. Only CONTACTS has a protobuf
 * number, so ID is not carried in protobuf messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Newtonsoft.Json;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;

namespace NorvoNo.BL
{
	[Serializable]
    [EndPoint("Import/Contacts")]
	[ProtoContract]
    public class ContactImport: IBusinessEntity
	{
        [ProtoMember(1)]
		public List<Contact> CONTACTS { get; set; }

        public long ID { get; set; }
	}
}
