/*
 * Carries one field of a record: its id, type, label and definition, plus a value held in typed
 * slots. ToStringValue reads those slots in a fixed order, so when several are filled it reports
 * the first one it finds. ToTicketStatus reduces a status string to a single uppercase letter.
 */
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntityField 
    {
        /// <summary>
        /// Gets the id of the field.
        /// </summary>
        [ProtoMember(1)]
        public string FIELD_ID { get; set; }

        /// <summary>
        /// Gets the rendered type of the field e.g. Boolean, Date, Decimal, Record, String, or StringValues.
        /// </summary>
        [ProtoMember(2)]
        public string FIELD_TYPE { get; set; }
                
        #region Field values 

        [ProtoMember(3)]
        public bool? BOOLEAN_VALUE { get; set; }

        [ProtoMember(4)]
        public DateTime? DATE_VALUE { get; set; }

        [ProtoMember(5)]
        public decimal? DECIMAL_VALUE { get; set; }

        [ProtoMember(6)]
        public string STRING_VALUE { get; set; }

        [ProtoMember(7)]
        public List<string> STRING_VALUES { get; set; }

        [ProtoMember(8)]
        public CompositeRecordKey RECORD_VALUE { get; set; }

        [ProtoMember(9)]
        public List<EntityFieldSubvalue> SUBVALUES { get; set; }

        #endregion

        [ProtoMember(10)]
        public EntityFieldDefinition FIELD_DEFINITION { get; set; }

        [ProtoMember(11)]
        public DropdownOption DROPDOWN_OPTION_VALUE { get; set; }

        [ProtoMember(12)]
        public string JSON { get; set; }

        [ProtoMember(13)]
        public string FIELD_LABEL { get; set; }

        /// <summary>
        /// True when any of the six main value slots is non-null. SUBVALUES, DROPDOWN_OPTION_VALUE
        /// and JSON are not checked, and an empty STRING_VALUES list still counts as a value.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return STRING_VALUE != null || BOOLEAN_VALUE != null || DATE_VALUE != null || DECIMAL_VALUE != null || STRING_VALUES != null || RECORD_VALUE != null;
            }
        }

        public override string ToString()
        {
            return FIELD_LABEL ?? FIELD_ID;
        }
    }

    public static class EntityFieldExtensions
    {
        /// <summary>
        /// Returns the first non-null value in this order: the record id from RECORD_VALUE, then
        /// string, boolean, date and decimal. Otherwise it returns STRING_VALUES joined with
        /// commas, or an empty string when that list is null. For example, STRING_VALUES of a and b
        /// gives "a,b".
        /// </summary>
        public static string ToStringValue(this EntityField entityField)
        {
            return entityField.RECORD_VALUE?.RECORD_ID.ToString() ?? entityField.STRING_VALUE ?? entityField.BOOLEAN_VALUE?.ToString() ?? entityField.DATE_VALUE?.ToString() ?? entityField.DECIMAL_VALUE?.ToString() ?? string.Join(",", entityField.STRING_VALUES ?? Enumerable.Empty<string>());
        }


        /// <summary>
        /// A null field or an empty status gives "?", and "OnHold" gives "H". Any other value gives
        /// its first character upper-cased, for example "open" gives "O".
        /// </summary>
        public static string ToTicketStatus(this EntityField entityField)
        {
            string statusValue = entityField?.STRING_VALUE;
            if (statusValue == "OnHold")
                return "H";
            return (string.IsNullOrEmpty(statusValue) ? '?' : statusValue[0]).ToString().ToUpper();
        }
    }
}
