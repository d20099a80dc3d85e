/*
 * Reports whether a record passed validation, together with the list of individual validation
 * results.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntityValidation
    {
        public EntityValidation()
        {
        }

        [ProtoMember(1)]
        public bool IS_VALID { get; set; }

        [ProtoMember(2)]
        public List<ValidationResult> VALIDATION_RESULTS { get; set; }
    }
}
