/*
 * Protobuf contract for one account as exposed through the "Accounts" endpoint. It combines the
 * account's plan, user and admin counts, trial, ownership and admin flags, and instance identity.
 * Features, settings, permissions, referral, default visibility and user details are held as
 * nested contract objects.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [EndPoint("Accounts")]
    public class AccountInfo
    {
        /// <summary>
        /// Protobuf-net matches members by tag number, not declaration order, so the tags run out
        /// of sequence. Changing an existing tag stops data written under the old number from
        /// reading into this member.
        /// </summary>
        [ProtoMember(6)]
        public string PLAN { get; set; }

        [ProtoMember(1)]
        public int USER_ID { get; set; }

        [ProtoMember(3)]
        public int NUM_ADMINS { get; set; }

        [ProtoMember(4)]
        public int NUM_USERS { get; set; }

        [ProtoMember(5)]
        public int NUM_SCANS_AVAILABLE { get; set; }

        [ProtoMember(7)]
        public bool IS_TRIALING { get; set; } // Whether account subscription is under a trial period

        [ProtoMember(11)]
        public bool GOOGLE_APPS { get; set; }

        [ProtoMember(12)]
        public bool IS_OWNER { get; set; }

        [ProtoMember(13)]
        public bool IS_ADMIN { get; set; }

        [ProtoMember(15)]
        public DateTime ACCOUNT_CREATED_UTC { get; set; }

        /// <summary>
        /// Nested objects serialize as embedded messages. A null reference is simply left out of
        /// the output and stays null after reading.
        /// </summary>
        [ProtoMember(8)]
        public AccountFeatures FEATURES { get; set; }

        [ProtoMember(9)]
        public AccountSettings SETTINGS { get; set; }

        [ProtoMember(16)]
        public string INSTANCE_NAME { get; set; }

        [ProtoMember(17)]
        public string GOOGLE_APPS_DOMAIN_NAME { get; set; }

        [ProtoMember(18)]
        public Permissions PERMISSIONS { get; set; }

        [ProtoMember(19)]
        public bool HAS_LEAD_ASSIGNMENT_RULES { get; set; }

        [ProtoMember(20)]
        public Referral REFERRAL { get; set; }

        [ProtoMember(21)]
        public DefaultItemVisibilitySettings DEFAULT_ITEM_VISIBILITY_SETTINGS { get; set; }

        [ProtoMember(22)]
        public int INSTANCE_ID { get; set; }

        [ProtoMember(23)]
        public User USER { get; set; }
    }
}
