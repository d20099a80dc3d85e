/*
 * One filter condition: a field name, an operator, a value and a type, all as raw strings. Typed
 * views parse these strings into enums. AndOr and FieldType parse once and cache; Operator
 * reparses on every read and also accepts comparison symbols.
 */
#region

using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

#endregion

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [JsonObject]
    public class FilterField
    {
        [ProtoMember(1)]
        public string FIELD_NAME { get; set; }

        [ProtoMember(2)]
        public string OPERATOR { get; set; }

        [ProtoMember(3)]
        public string FIELD_VALUE { get; set; }

        [ProtoMember(4)]
        public string FIELD_TYPE { get; set; }
        /// <summary>
        /// Symbol spellings that are tried after enum-name parsing fails, so "&gt;=" maps to
        /// GreaterOrEqualTo and "not exists" to Empty; lookups are case-sensitive.
        /// </summary>
        static readonly Dictionary<string, FilterFieldOperator> otherSupportedOperators = new Dictionary<string, FilterFieldOperator>
        {
            {"=",         FilterFieldOperator.Equals},
            {"!=",        FilterFieldOperator.NotEquals},
            {">",         FilterFieldOperator.GreaterThan},
            {">=",        FilterFieldOperator.GreaterOrEqualTo},
            {"<",         FilterFieldOperator.SmallerThan},
            {"<=",        FilterFieldOperator.SmallerOrEqualTo},
            {"not exists",FilterFieldOperator.Empty},
        };

        [ProtoMember(5)]
        public string AND_OR { get; set; }
        AndOr? andOr { get; set; } 
        /// <summary>
        /// Parses AND_OR case-insensitively on first read and caches it, with Unknown for null or
        /// unmatched text; the setter updates the cache and writes the upper-case name, so setting
        /// the enum's Or member stores "OR".
        /// </summary>
        [JsonIgnore]
        public AndOr AndOr {
            get {
                if( !andOr.HasValue) {
                    AndOr andOrValue;
                    if( !Enum.TryParse( AND_OR, true, out andOrValue ) ) {
                        andOrValue = AndOr.Unknown;
                    }
                    andOr = andOrValue;
                }
                return andOr.Value;
            }
            set {
                andOr = value;
                AND_OR = value.ToString().ToUpper();
            }
        }
        FilterFieldType? filterFieldType = null;
        
        
        /// <summary>
        /// Same caching scheme as AndOr over FIELD_TYPE, falling back to FilterFieldType.Unknown.
        /// </summary>
        [JsonIgnore]
        public FilterFieldType FieldType {
            get {
                if( !filterFieldType.HasValue ) {
                    FilterFieldType fieldType;
                    if ( !Enum.TryParse( FIELD_TYPE, true, out fieldType ) ) {
                        fieldType = FilterFieldType.Unknown;
                    }
                    filterFieldType = fieldType;
                }
                return filterFieldType.Value;
            }
            set {
                filterFieldType = value;
                FIELD_TYPE = value.ToString().ToUpper();
            }
        }
        /// <summary>
        /// Tries the enum name first, ignoring case, so "equals" gives Equals; then the symbol
        /// table, so "!=" gives NotEquals. Null or unmatched text gives Unknown, and nothing is
        /// cached.
        /// </summary>
        [JsonIgnore]
        public FilterFieldOperator Operator {
            get {
                FilterFieldOperator operatorType;
                if ( !Enum.TryParse( OPERATOR, true, out operatorType  ) && (OPERATOR == null || !otherSupportedOperators.TryGetValue(OPERATOR, out operatorType)) ) {
                    operatorType = FilterFieldOperator.Unknown;
                }
                return operatorType;
            }
        }
    }
}
