/*
 * Stores one custom field value for a record, keyed by the field definition's text id and owning
 * object. Text, boolean, date, decimal or multi-string values share one shape. The multi-string
 * value lives as a JSON string and is parsed lazily into a cached list. FieldDataHolder pairs a
 * definition with a value and stamps the definition's identity onto the value whenever it is read
 * or assigned. FieldValue carries only the typed values for protobuf transport.
 */
#region

using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

#endregion

namespace NorvoNo.BL
{
    [ProtoContract]
    [JsonObject]
    [Serializer]
    [Serializable]
    public class Field : BusinessEntityBase, IEntityId
    {
        public const string FieldObjectIdIndex = "Field_ObjectIdIndex";


        /// <summary>
        /// The protobuf member is FIELD_ID, but JSON reads and writes it as "CUSTOM_FIELD_ID".
        /// </summary>
        [ProtoMember(1)]
        [JsonProperty("CUSTOM_FIELD_ID")]
        public string FIELD_ID { get; set; }


        /// <summary>
        /// Unlike most entities, the numeric id here is the base ID, while the field's own key is
        /// the text FIELD_ID exposed through EntityTextId.
        /// </summary>
        [JsonIgnore]
        [DiffIgnore]
        public long EntityId
        {
            get { return ID; }
            set { ID = value; }
        }


        [JsonIgnore]
        [DiffIgnore]
        public override string EntityTextId
        {
            get { return FIELD_ID; }
            set { FIELD_ID = value; }
        }

        
        [Editable]
        [ProtoMember(2)]
        public string STRING_VALUE { get; set; }

        
        [Editable]
        [ProtoMember(3)]
        public bool? BOOLEAN_VALUE { get; set; }

        
        [Editable]
        [ProtoMember(5)]
        public DateTime? DATE_VALUE { get; set; }

        /// <summary>
        /// The getter parses STRING_VALUES_JSON on first read and caches the result; an empty or
        /// null JSON string yields null. The setter caches the list as given but stores null JSON
        /// for an empty list, so assigning an empty list returns that empty list now and null after
        /// a reload from JSON.
        /// </summary>
        [Editable]
        [ProtoMember(6)]
        public List<string> STRING_VALUES {
            get {
                return (stringValuesList) ?? (stringValuesList =  string.IsNullOrEmpty(STRING_VALUES_JSON) ? null : JsonConvert.DeserializeObject<List<string>>(STRING_VALUES_JSON));
            }
            set {
                stringValuesList = value;
                if ( value == null || value.Count == 0 ) {
                    STRING_VALUES_JSON = null;
                } else {
                    STRING_VALUES_JSON = JsonConvert.SerializeObject( value );    
                }
            }
        }
        
        [JsonIgnore]
        public string STRING_VALUES_JSON { get; set; }
        private List<string> stringValuesList = null;

        
        
        [Editable]
        [ProtoMember(7)]
        public decimal? DECIMAL_VALUE { get; set; }

        
        /// <summary>
        /// Has no protobuf tag, so it is carried only in JSON and set from the definition by
        /// SetDefinition.
        /// </summary>
        public string FIELD_FOR { get; set; }

        
        /// <summary>
        /// One id column can reference any of five record types; which one applies is not stored on
        /// this class.
        /// </summary>
        [ForeignKey(typeof(Contact))]
        [ForeignKey(typeof(Organisation))]
        [ForeignKey(typeof(Project))]
        [ForeignKey( typeof( Opportunity ) )]
        [ForeignKey( typeof( Lead ) )]
        public long OBJECT_ID { get; set; }

        public Field() { }

        public Field( FieldDefinition fieldDefinition ) {
            SetDefinition( fieldDefinition );
        }

        /// <summary>
        /// A null definition leaves FIELD_ID and FIELD_FOR unchanged rather than clearing them.
        /// </summary>
        public void SetDefinition(FieldDefinition fieldDefinition) {
            if( fieldDefinition != null ) {
                FIELD_ID = fieldDefinition.CUSTOM_FIELD_ID;
                FIELD_FOR = fieldDefinition.FIELD_FOR;
            }
        }
    }

    [Serializable]
    public class FieldDataHolder
    {
        [JsonProperty]
        private FieldDefinition fieldDefinition;

        [JsonProperty]
        private Field fieldValue;

        /// <summary>
        /// Starts with an empty Field so FieldValue can be read at once; the parameterless
        /// constructor leaves both fields null and expects them to be assigned.
        /// </summary>
        public FieldDataHolder(FieldDefinition fieldDefinition)
        {
            this.fieldDefinition = fieldDefinition;
            fieldValue = new Field();
        }

        public FieldDataHolder()
        {
        }

        public FieldDefinition FieldDefinition
        {
            get { return fieldDefinition; }
            set { fieldDefinition = value; }
        }

        /// <summary>
        /// Both getter and setter reapply the definition, so the value's FIELD_ID and FIELD_FOR
        /// always follow the current FieldDefinition even if it was swapped after the value was
        /// set.
        /// </summary>
        public Field FieldValue
        {
            get {
                fieldValue.SetDefinition( FieldDefinition );
                return fieldValue;
            }
            set
            {
                fieldValue = value;
                fieldValue.SetDefinition( FieldDefinition );
            }
        }

        /// <summary>
        /// Reads straight through to the definition, so it needs FieldDefinition to be set.
        /// </summary>
        public FieldType FieldType
        {
            get { return fieldDefinition.FieldType; }
        }
    }

    /// <summary>
    /// Value-only twin of Field for protobuf, with the string list as a plain list instead of the
    /// JSON-backed one.
    /// </summary>
    [ProtoContract]
    public class FieldValue
    {
        [ProtoMember(1)]
        public bool? BOOLEAN_VALUE { get; set; }

        [ProtoMember(2)]
        public DateTime? DATE_VALUE { get; set; }

        [ProtoMember(3)]
        public decimal? DECIMAL_VALUE { get; set; }

        [ProtoMember(4)]
        public string STRING_VALUE { get; set; }

        [ProtoMember(5)]
        public List<string> STRING_VALUES { get; set; }
    }
}
