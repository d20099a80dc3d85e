/*
 * Describes the layout of one screen type for one object as sections of fields, layout rules and
 * related sections. Each of the three lists has a companion *_JSON string. A list setter stores
 * the list and serializes it into the string, and the getter deserializes the string on first use
 * and caches the result. ScreenType and PresetObjectType parse the stored strings into enums on
 * first read, with fallback values. The helper classes nest sections, then fields, then child
 * fields, and pair rules with a filter and page actions.
 */
#region

using System;
using System.Collections.Generic;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Reference;
using Newtonsoft.Json;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    [EndPoint( "Layouts" )]
    [Parser( AutoGenerateID = true )]
    [Serializable]
    [ProtoContract]
    [JsonObject( MemberSerialization.OptIn )]
    public class ScreenLayoutMetadata : BusinessEntityBase
    {
        /// <summary>
        /// Caches behind the list properties. Each stays null until its setter runs or its getter
        /// first deserializes the JSON.
        /// </summary>
        private List<ScreenSectionLayoutMetadata> sections;
        private List<ScreenLayoutRule> layout_rules;
        private List<ScreenRelatedSectionLayoutMetadata> related_sections;

        [ProtoMember( 1 )]
        public string OBJECT_NAME { get; set; }

        [ProtoMember( 2 )]
        public string SCREEN_TYPE { get; set; }

        [JsonIgnore]
        [ProtoMember( 3 )]
        public List<ScreenSectionLayoutMetadata> SECTIONS
        {
            get
            {
                // A null or empty SECTIONS_JSON returns null without caching, so it is re-checked
                // on each read. Once a list is cached, later writes to SECTIONS_JSON are ignored
                // by this getter.
                return sections ?? ( sections = string.IsNullOrEmpty( SECTIONS_JSON )
                    ? null
                    : JsonConvert.DeserializeObject<List<ScreenSectionLayoutMetadata>>( SECTIONS_JSON ) );
            }
            set
            {
                sections = value;
                // Keeps the JSON string in step with the list, and assigning null clears both.
                SECTIONS_JSON = value == null ? null : JsonConvert.SerializeObject( value );
            }
        }

        /// <summary>
        /// Writing this directly does not reset the cached list, so set it before the first
        /// SECTIONS read.
        /// </summary>
        public string SECTIONS_JSON { get; set; }

        [JsonIgnore]
        [ProtoMember( 4 )]
        public List<ScreenLayoutRule> LAYOUT_RULES
        {
            get
            {
                // Follows the same lazy cache-then-parse pattern as SECTIONS, here for the rules.
                return layout_rules ?? ( layout_rules = string.IsNullOrEmpty( LAYOUT_RULES_JSON ) ? null : JsonConvert.DeserializeObject<List<ScreenLayoutRule>>( LAYOUT_RULES_JSON ) );
            }
            set
            {
                layout_rules = value;
                LAYOUT_RULES_JSON = value == null ? null : JsonConvert.SerializeObject( value );
            }
        }

        public string LAYOUT_RULES_JSON { get; set; }

        [JsonIgnore]
        [ProtoMember( 5 )]
        public List<ScreenRelatedSectionLayoutMetadata> RELATED_SECTIONS
        {
            get
            {
                // Follows the same pattern for related sections, with the same caching rule.
                return related_sections ?? ( related_sections = string.IsNullOrEmpty( RELATED_SECTIONS_JSON )
                    ? null
                    : JsonConvert.DeserializeObject<List<ScreenRelatedSectionLayoutMetadata>>( RELATED_SECTIONS_JSON ) );
            }
            set
            {
                related_sections = value;
                RELATED_SECTIONS_JSON = value == null ? null : JsonConvert.SerializeObject( value );
            }
        }

        public string RELATED_SECTIONS_JSON { get; set; }

        /// <summary>
        /// Holds the parsed SCREEN_TYPE after the first read.
        /// </summary>
        private ObjectScreenType? screenType;

        [JsonIgnore]
        public ObjectScreenType ScreenType
        {
            get
            {
                if( !screenType.HasValue )
                {
                    // The parse is case-sensitive. Null or unrecognised text falls back to
                    // Unknown, and that value is cached, so later edits to SCREEN_TYPE are not
                    // seen.
                    if( !Enum.TryParse( SCREEN_TYPE, false, out ObjectScreenType type ) )
                    {
                        type = ObjectScreenType.Unknown;
                    }
                    screenType = type;
                }
                return screenType.Value;
            }
            set
            {
                screenType = value;
                // Writes the enum name back so SCREEN_TYPE matches the cached value.
                SCREEN_TYPE = screenType.Value.ToString();
            }
        }

        private ObjectType? presetObjectType;

        [JsonIgnore]
        public ObjectType? PresetObjectType
        {
            get
            {
                if( !presetObjectType.HasValue )
                {
                    // The parse is case-sensitive. A failure is stored as NotAvailable rather than
                    // left unset, so it is not parsed again.
                    if( !Enum.TryParse( OBJECT_NAME, false, out ObjectType type ) )
                    {
                        type = ObjectType.NotAvailable;
                    }
                    presetObjectType = type;
                }
                // NotAvailable is reported as null. For example, OBJECT_NAME "Foo" fails to parse,
                // NotAvailable is cached, and every read returns null.
                return presetObjectType.Value == ObjectType.NotAvailable ? null : presetObjectType;
            }
            // Unlike ScreenType, this setter leaves OBJECT_NAME unchanged. Assigning null clears
            // the cache so the next read parses again.
            set { presetObjectType = value; }
        }
    }

    [Serializable]
    [ProtoContract]
    [JsonObject( MemberSerialization.OptOut )]
    public class ScreenSectionLayoutMetadata
    {
        [ProtoMember( 1 )]
        public string NAME { get; set; }

        [ProtoMember( 2 )]
        public int ORDER { get; set; }

        [ProtoMember( 3 )]
        public bool SHOW_HEADER { get; set; }

        [ProtoMember( 4 )]
        public string LABEL { get; set; }

        [ProtoMember( 5 )]
        public List<FieldLayoutMetadata> FIELDS { get; set; }

        [ProtoMember( 6 )]
        public bool HIDDEN { get; set; }

        /// <summary>
        /// These delegates have no ProtoMember and are JsonIgnore, so neither format carries them.
        /// </summary>
        [JsonIgnore]
        public Func<List<FieldLayoutMetadata>> FieldsFactory { get; set; }

        [JsonIgnore]
        public Func<List<ScreenSectionLayoutMetadata>> SectionsFactory { get; set; }
    }

    [Serializable]
    [ProtoContract]
    [JsonObject( MemberSerialization.OptOut )]
    public class FieldLayoutMetadata
    {
        [ProtoMember( 1 )]
        public string NAME { get; set; }

        [ProtoMember( 2 )]
        public int ORDER { get; set; }

        [ProtoMember( 3 )]
        public bool READ_ONLY { get; set; }

        [ProtoMember( 4 )]
        public bool REQUIRED { get; set; }

        [ProtoMember( 5 )]
        public bool HIDDEN { get; set; }

        [ProtoMember( 6 )]
        public List<FieldChildLayoutMetadata> CHILDREN { get; set; }

        [ProtoMember( 7 )]
        public string LABEL { get; set; }
    }

    [Serializable]
    [ProtoContract]
    [JsonObject( MemberSerialization.OptOut )]
    public class FieldChildLayoutMetadata
    {
        [ProtoMember( 1 )]
        public string NAME { get; set; }

        [ProtoMember( 2 )]
        public int ORDER { get; set; }
    }

    [Serializable]
    [ProtoContract]
    [JsonObject( MemberSerialization.OptOut )]
    public class ScreenLayoutRule
    {
        [ProtoMember( 1 )]
        public long LAYOUT_RULE_ID { get; set; }

        [ProtoMember( 2 )]
        public string NAME { get; set; }

        [ProtoMember( 3 )]
        public Filter FILTER { get; set; }

        [ProtoMember( 4 )]
        public List<ScreenLayoutRulePageAction> PAGE_ACTIONS { get; set; }
    }

    [Serializable]
    [JsonObject( MemberSerialization.OptOut )]
    [ProtoContract]
    public class ScreenLayoutRulePageAction
    {
        [ProtoMember( 1 )]
        public string TARGET { get; set; }

        [ProtoMember( 2 )]
        public string ACTION_TYPE { get; set; }

        private LayoutRuleActionType? actionType;

        [JsonIgnore]
        public LayoutRuleActionType ActionType
        {
            get
            {
                if( !actionType.HasValue )
                {
                    // Unlike the ScreenType parse, this one ignores case. Unrecognised or null
                    // text becomes Unknown and is cached.
                    if( !Enum.TryParse( ACTION_TYPE, true, out LayoutRuleActionType type ) )
                    {
                        type = LayoutRuleActionType.Unknown;
                    }
                    actionType = type;
                }
                return actionType.Value;
            }
            set
            {
                actionType = value;
                // Writes the enum name back so ACTION_TYPE matches the cached value.
                ACTION_TYPE = value.ToString();
            }
        }
    }

    [Serializable]
    [JsonObject( MemberSerialization.OptOut )]
    [ProtoContract]
    public class ScreenRelatedSectionLayoutMetadata
    {
        [ProtoMember( 1 )]
        public string RELATED_ENTITY { get; set; }

        [ProtoMember( 2 )]
        public bool IS_LOOKUP_RELATIONSHIP { get; set; }

        [ProtoMember( 3 )]
        public string LOOKUP_FIELD_NAME { get; set; }

        [ProtoMember( 4 )]
        public string RENDER_ID { get; set; }
    }
}
