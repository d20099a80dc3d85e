/*
 * JSON object listing the error messages raised for one named field.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class AuthValidationError
    {
        public string FieldName { get; set; }

        public List<string> Errors { get; set; }
    }
}
