using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    /// <summary>
    /// Per-field rules: defaults, visibility, editability, required state, options and dependency.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EntityFieldDefinition
    {
        /// <summary>
        /// Gets/sets the default value for the field indicating when to clear the field for the appropriate type of field (boolean, date, decimal, string, stringvalues, options, recordvalues etc)
        /// </summary>
        [ProtoMember(1)]
        public bool? DEFAULT_BOOLEAN_VALUE { get; set; }

        /// <summary>
        /// Gets/sets the default value for the field indicating when to clear the field for the appropriate type of field (boolean, date, decimal, string, stringvalues, options, recordvalues etc)
        /// </summary>
        [ProtoMember(2)]
        public DateTime? DEFAULT_DATE_VALUE { get; set; }

        /// <summary>
        /// Gets/sets the default value for the field indicating when to clear the field for the appropriate type of field (boolean, date, decimal, string, stringvalues, options, recordvalues etc)
        /// </summary>
        [ProtoMember(3)]
        public decimal? DEFAULT_DECIMAL_VALUE { get; set; }

        /// <summary>
        /// Gets/sets the default value for the field indicating when to clear the field for the appropriate type of field (boolean, date, decimal, string, stringvalues, options, recordvalues etc)
        /// </summary>
        [ProtoMember(4)]
        public string DEFAULT_STRING_VALUE { get; set; }

        /// <summary>
        /// Gets/sets the default value for the field indicating when to clear the field for the appropriate type of field (boolean, date, decimal, string, stringvalues, options, recordvalues etc)
        /// </summary>
        [ProtoMember(5)]
        public List<string> DEFAULT_STRING_VALUES { get; set; }

        /// <summary>
        /// Gets/sets the help text
        /// </summary>
        [ProtoMember(6)]
        public string HELP_TEXT { get; set; }

        /// <summary>
        /// Gets/sets the dependencies, i.e. which control field affects the behavior of this field, or what its options, required status, or editable status is dependent upon.
        /// </summary>
        [ProtoMember(7)]
        public EntityFieldDependency DEPENDENCY { get; set; }

        /// <summary>
        /// Gets/sets the field rights -- hidden, or editable.
        /// </summary>
        [ProtoMember(8)]
        public bool EDITABLE { get; set; }

        /// <summary>
        /// These plain bools default to false when absent from the payload, so a field that is
        /// missing these flags reads as hidden and not required.
        /// </summary>
        [ProtoMember(9)]
        public bool VISIBLE { get; set; }

        [ProtoMember(10)]
        public bool REQUIRED { get; set; }

        [ProtoMember(11)]
        public List<string> OPTIONS { get; set; }

        [ProtoMember(12)]
        public CompositeRecordKey DEFAULT_RECORD_VALUE { get; set; }

        [ProtoMember(13)]
        public List<DropdownOption> DROPDOWN_OPTIONS { get; set; }

        /// <summary>
        /// Allowed numeric bounds, used only for decimal fields.
        /// </summary>
        [ProtoMember(14)]
        public NumericRange NUMERIC_RANGE { get; set; }

        /// <summary>
        /// Returns whether the field is to be searchable or not.
        /// </summary>
        [ProtoMember(15)]
        public bool? SEARCHABLE { get; set; }
    }
}
