/*
 * A plain feedback message with the app version, OS version, device model and locale that go with
 * it, serializable as protobuf, JSON or binary.
 */
#region

using Newtonsoft.Json;
using ProtoBuf;
using System;

#endregion

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [JsonObject]
    public class Feedback
    {
        [ProtoMember(1)]
        public string APP_VERSION { get; set; }

        [ProtoMember(2)]
        public string OS_VERSION { get; set; }

        [ProtoMember(3)]
        public string DEVICE_MODEL { get; set; }

        [ProtoMember(4)]
        public string DEVICE_LOCALE { get; set; }

        [ProtoMember(5)]
        public string BODY { get; set; }
    }
}
