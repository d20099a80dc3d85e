/*
 * Protobuf contract describing an app, with its id, optional custom app id, label, colour, icon
 * and home dashboard. Equality and hashing are based only on ID and CUSTOM_APP_ID.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class AppMetadata
    {
        [ProtoMember(1)]
        public string ID { get; set; }

        [ProtoMember(2)]
        public long? CUSTOM_APP_ID { get; set; }

        [ProtoMember(3)]
        public string LABEL { get; set; }

        [ProtoMember(4)]
        public string HEX_COLOR { get; set; }

        [ProtoMember(5)]
        public string ICON { get; set; }

        [ProtoMember(6)]
        public string HOME_DASHBOARD_ID { get; set; }

        /// <summary>
        /// For use with collection filter. Equals must match ID and CUSTOM_APP_ID for
        /// two instances to be considered equal.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            var app = obj as AppMetadata;
            if (app == null)
            {
                return false;
            }

            // Label, colour, icon and dashboard are ignored. ID "a" with CUSTOM_APP_ID null equals
            // another "a"/null but not "a"/5. Two null IDs also match.
            return string.Equals(this.ID, app.ID) && this.CUSTOM_APP_ID == app.CUSTOM_APP_ID;
        }

        public override int GetHashCode()
        {
            // Combines the same two fields as Equals, so equal instances hash equally. A null ID
            // and a null CUSTOM_APP_ID each contribute 0.
            var hashCode = -1839069210;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ID);
            hashCode = hashCode * -1521134295 + CUSTOM_APP_ID.GetHashCode();
            return hashCode;
        }
    }
}
