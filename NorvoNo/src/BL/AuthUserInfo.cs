/*
 * JSON object describing one user's access to an instance, with its instance id and name, user id,
 * API key and status.
 */
using Newtonsoft.Json;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class AuthUserInfo
    {
        public int InstanceId { get; set; }

        public string InstanceName { get; set; }

        public int UserId { get; set; }

        public string ApiKey { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// Shows the instance name, for example when listed for selection.
        /// </summary>
        public override string ToString()
        {
            return this.InstanceName;
        }
    }
}
