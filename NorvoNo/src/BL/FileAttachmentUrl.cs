/*
 * A single URL returned from the "Url" endpoint, carried as a business entity.
 */
#region

using Newtonsoft.Json;
using ProtoBuf;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using System;

#endregion

namespace NorvoNo.BL
{
    [EndPoint("Url")]
    [ProtoContract]
    [JsonObject]
    [Serializable]
    public class FileAttachmentUrl: BusinessEntityBase {
        [ProtoMember(1)]
        public string URL { get; set; }
    }
}
