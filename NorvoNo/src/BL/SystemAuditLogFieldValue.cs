/*
 * An audit field value held as text, a date or a date-time, rendered by ToString through an
 * optional format string.
 */
namespace NorvoNo.BL
{
    using System;
    using ProtoBuf;

    [Serializable]
    [ProtoContract]
    public class SystemAuditLogFieldValue
    {
        [ProtoMember(1)]
        public string VALUE_FORMAT_STRING { get; set; }

        [ProtoMember(2)]
        public string STRING_VALUE { get; set; }

        [ProtoMember(3)]
        public DateTime? DATE_VALUE { get; set; }

        [ProtoMember(4)]
        public DateTime? DATETIME_VALUE { get; set; }

        public bool HasValue
        {
            get
            {
                // An empty STRING_VALUE counts as no value, e.g. "" with both dates null gives
                // false.
                return !string.IsNullOrEmpty(this.STRING_VALUE) || this.DATE_VALUE.HasValue || this.DATETIME_VALUE.HasValue;
            }
        }

        public override string ToString()
        {
            // Takes the first non-null of the three, so an empty string wins over a set date;
            // dates use the current culture.
            var stringValue = this.STRING_VALUE ?? this.DATE_VALUE?.ToString() ?? this.DATETIME_VALUE?.ToString();

            if (string.IsNullOrEmpty(this.VALUE_FORMAT_STRING))
            {
                return stringValue;
            }

            // The value fills placeholder {0}, e.g. "{0} days" with "3" gives "3 days"; a null
            // value becomes empty text.
            return string.Format(this.VALUE_FORMAT_STRING, stringValue);
        }
    }
}
