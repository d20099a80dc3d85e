/*
 * Describes a custom field through its id, ordering, target object, name, type text, help text,
 * default values and visibility and edit flags. Concrete kinds derive from this abstract class.
 * The type text is parsed once into a FieldType enum, and default string lists use the same
 * JSON-backed lazy cache as Field. The ProtoMember numbers on these members are the protobuf wire
 * tags for the subclasses.
 */
#region

using NorvoNo.BL.Contracts;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

#endregion

namespace NorvoNo.BL
{
    public abstract class FieldDefinition : BusinessEntityBase, IFieldMeta
    {
        [ProtoMember(1)]
        public string CUSTOM_FIELD_ID { get; set; }

        [ProtoMember(2)]
        public long ORDER_ID { get; set; }

        [ProtoMember(3)]
        public string FIELD_FOR { get; set; }

        [ProtoMember(4)]
        public string FIELD_NAME { get; set; }

        [ProtoMember(5)]
        public string FIELD_TYPE { get; set; }

        /// <summary>
        /// Parses FIELD_TYPE on first read, ignoring case, and caches the result; an empty or
        /// unrecognised text gives FieldType.UNKNOWN. Once cached, later changes to FIELD_TYPE are
        /// not reflected.
        /// </summary>
        [JsonIgnore]
        public FieldType FieldType
        {
            get
            {
                if (fieldType == null)
                {
                    fieldType = FieldType.UNKNOWN;
                    FieldType convertedFieldType;
                    if( !string.IsNullOrEmpty( FIELD_TYPE ) && Enum.TryParse( FIELD_TYPE, true, out convertedFieldType ) ) {
                        fieldType = convertedFieldType;
                    }
                }
                return fieldType.Value;
            }
        }
        FieldType? fieldType = null;
        

        [ProtoMember(6)]
        public string FIELD_HELP_TEXT { get; set; }

        [ProtoMember(7)]
        public string DEFAULT_STRING_VALUE { get; set; }

        [ProtoMember(8)]
        public bool? DEFAULT_BOOLEAN_VALUE { get; set; }

        [ProtoMember(10)]
        public DateTime? DEFAULT_DATE_VALUE { get; set; }

        [ProtoMember(11)]
        public long? GROUP_ID { get; set; }

        [ProtoMember(12)]
        public bool? EDITABLE { get; set; }

        [ProtoMember(13)]
        public bool? VISIBLE { get; set; }

        /// <summary>
        /// The getter parses DEFAULT_STRING_VALUES_JSON once and caches it; the setter stores null
        /// JSON for an empty list while caching the list itself.
        /// </summary>
        [ProtoMember(15)]
        public List<string> DEFAULT_STRING_VALUES
        {
            get
            {
                return (stringValuesList) ?? (stringValuesList = string.IsNullOrEmpty(DEFAULT_STRING_VALUES_JSON) ? null : JsonConvert.DeserializeObject<List<string>>(DEFAULT_STRING_VALUES_JSON));
            }
            set
            {
                stringValuesList = value;
                if (value == null || value.Count == 0)
                {
                    DEFAULT_STRING_VALUES_JSON = null;
                }
                else
                {
                    DEFAULT_STRING_VALUES_JSON = JsonConvert.SerializeObject(value);
                }
            }
        }
        
        [JsonIgnore]
        public string DEFAULT_STRING_VALUES_JSON { get; set; }
        private List<string> stringValuesList = null;

        /// <summary>
        /// Has no protobuf tag, so the dependency JSON only travels through JSON serialization.
        /// </summary>
        public string DEPENDENCY_JSON { get; set; }

        [ProtoMember(17)]
        public string RELATED_LIST_NAME { get; set; }

        [ProtoMember(18)]
        public bool IS_CUSTOM_FIELD { get; set; }

        [ProtoMember(19)]
        public decimal? DEFAULT_DECIMAL_VALUE { get; set; }

        public void InitializeApiResponse() {
        }

        /// <summary>
        /// Joins the runtime type name and the base ID with no separator, so a subclass named Foo
        /// with ID 7 gives "Foo7" and the same ID in two subclasses stays distinct.
        /// </summary>
        public string ToUniqueFieldDefinitionId()
        {
            return string.Format( "{0}{1}" , GetType().Name, ID);
        }
    }
}
