using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorvoNo.BL.Contracts
{
    /// <summary>
    /// With OptOut, every public property is serialized to JSON unless it is marked JsonIgnore.
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public abstract class BusinessEntityBase : IBusinessEntity
    {
        public long ID { get; set; }

        /// <summary>
        /// NOTE: ID may be used instead of Id for entities that do not possess text keys (link entity types, e.g.).
        /// </summary>
        [JsonIgnore]
        public virtual string EntityTextId { get; set; }

        /// <summary>
        /// Stamps this entity's ID and the given parent name onto each field; null does nothing. ID
        /// must be set first, or the fields receive its current value.
        /// </summary>
        protected void InitializeApiCustomFields(List<Field> fields, string parentName)
        {
            if (fields != null)
                foreach (var field in fields)
                {
                    field.OBJECT_ID = this.ID;
                    field.FIELD_FOR = parentName;
                }
        }
    }
}
