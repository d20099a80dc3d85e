using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    /// <summary>
    /// Named group of templates, usually tied to one object type, shown together in the template
    /// picker.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EmailTemplateGroup
    {
        /// <summary>
        /// Get or set the name of the group.
        /// </summary>
        [ProtoMember(1)]
        public string GROUP_NAME { get; set; }

        /// <summary>
        /// Get or set the object name for which you can select all templates for.
        /// </summary>
        [ProtoMember(2)]
        public String OBJECT_NAME { get; set; }

        /// <summary>
        /// Get or set the list of email templates that can be selected for composing email.
        /// </summary>
        [ProtoMember(3)]
        public List<EmailTemplate> ITEMS { get; set; }
    }
}
