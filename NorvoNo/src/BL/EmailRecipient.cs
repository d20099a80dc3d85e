/*
 * Describes one email recipient, a record with a display name and an address, usable as a keyed
 * tag.
 */
using System;
using System.Net.Mail;
using ProtoBuf;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class EmailRecipient : ITagWithKey
    {
        [ProtoMember(1)]
        public long ID { get; set; }

        [ProtoMember(2)]
        public string OBJECT_NAME { get; set; }

        [ProtoMember(3)]
        public string DISPLAY_NAME { get; set; }

        [ProtoMember(4)]
        public string EMAIL { get; set; }
        public bool HasEmailAddress
        {
            get { return !string.IsNullOrWhiteSpace(EMAIL); }
        }

        /// <summary>
        /// Gives "Name (address)" whenever DISPLAY_NAME is not null, even if it is empty, and a
        /// null EMAIL leaves empty parentheses. Without a name it returns EMAIL alone.
        /// </summary>
        public override string ToString()
        {
            if (DISPLAY_NAME != null)
                return DISPLAY_NAME + " (" + EMAIL + ")";
            return EMAIL;
        }

        public string Key { get; set; }
        public bool CanSendEmail { get; set; }
    }
}
