/*
 * Protobuf data for an S3 object: its bucket and key plus a presigned URL string, also marked with
 * the Serializer attribute.
 */
namespace NorvoNo.BL
{
    using System;
    using NorvoNo.BL.Contracts;
    using NorvoNo.Glider;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    [Serializer]
    public class S3Url
    {
        [ProtoMember(1)]
        public string BUCKET { get; set; }

        [ProtoMember(2)]
        public string KEY { get; set; }

        [ProtoMember(3)]
        public string PRESIGNED_URL { get; set; }
    }
}
