/*
 * JSON object reporting whether sign-in is allowed and the lowest app version accepted.
 */
using Newtonsoft.Json;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class AuthEligibility
    {
        public bool IsEligible { get; set; }

        public int MinimumAppVersion { get; set; }
    }
}
