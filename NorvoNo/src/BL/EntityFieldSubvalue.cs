/*
 * Holds one named part of a field value, with nullable boolean, date, decimal and string slots.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EntityFieldSubvalue
    {
        [ProtoMember(1)]
        public string SUBVALUE_NAME { get; set; }

        [ProtoMember(2)]
        public bool? BOOLEAN_VALUE { get; set; }

        [ProtoMember(3)]
        public DateTime? DATE_VALUE { get; set; }

        [ProtoMember(4)]
        public decimal? DECIMAL_VALUE { get; set; }

        [ProtoMember(5)]
        public string STRING_VALUE { get; set; }

        /// <summary>
        /// Debug text listing all four slots, where null slots print as empty, for example "(x)
        /// BOOL=True, DATE=, DECIMAL=, STRING=''".
        /// </summary>
        public override string ToString()
        {
            return $"({SUBVALUE_NAME}) BOOL={BOOLEAN_VALUE}, DATE={DATE_VALUE}, DECIMAL={DECIMAL_VALUE}, STRING='{STRING_VALUE}'";
        }
    }
}
