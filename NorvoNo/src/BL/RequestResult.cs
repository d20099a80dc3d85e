/*
 * Protobuf reply carrying a message and a success flag.
 */
namespace NorvoNo.BL
{
    using ProtoBuf;

    [ProtoContract]
    public class RequestResult
    {
        [ProtoMember(1)]
        public string MESSAGE { get; set; }

        [ProtoMember(2)]
        public bool SUCCESS { get; set; }
    }
}
