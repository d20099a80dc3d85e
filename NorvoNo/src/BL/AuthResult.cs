/*
 * JSON object for an authentication response, with a status, a data string, per-field validation
 * errors and matching user instances.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class AuthResult
    {
        public string Status { get; set; }

        public string Data { get; set; }

        public List<AuthValidationError> ValidationErrors { get; set; }

        public List<AuthUserInfo> UserInfos { get; set; }
    }
}
