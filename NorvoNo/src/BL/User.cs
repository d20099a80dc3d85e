/*
 * User account entity at the Users endpoint, holding the linked contact, name, email, role and
 * activity flags, timestamps and per-user display settings. The int USER_ID is exposed as the long
 * EntityId, and ToString hands name formatting to AlrivanServices.UserSettings.GetFormattedName.
 */
using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using Newtonsoft.Json;
using ProtoBuf;

namespace NorvoNo.BL
{
    #region User

    [EndPoint("Users")]
    [Serializable]
    [ProtoContract]
    public class User : BusinessEntityBase, IName, IVersionedEntity, IEntityId
    {
        #region Properties
        /// <summary>
        /// Int key; Task.RESPONSIBLE_USER_ID, Task.OWNER_USER_ID and TeamMember.MEMBER_USER_ID are
        /// int to match it.
        /// </summary>
        [MasterKey]
        [ProtoMember(1)]
        public int USER_ID
        {
            get;
            set;
        }

        /// <summary>
        /// Not nullable, so a user whose contact id was never set reads as 0.
        /// </summary>
        [ForeignKey(typeof(Contact))]
        [ProtoMember(2)]
        public long CONTACT_ID
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public string FIRST_NAME
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public string LAST_NAME
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public string TIMEZONE_ID
        {
            get;
            set;
        }

        [ProtoMember(6)]
        public string EMAIL_ADDRESS
        {
            get;
            set;
        }

        [ProtoMember(7)]
        public string EMAIL_DROPBOX_IDENTIFIER
        {
            get;
            set;
        }

        [ProtoMember(8)]
        public bool ADMINISTRATOR
        {
            get;
            set;
        }

        [ProtoMember(9)]
        public bool ACCOUNT_OWNER
        {
            get;
            set;
        }

        [ProtoMember(10)]
        public bool ACTIVE
        {
            get;
            set;
        }

        [Filterable(ResourceName.DateCreated)]
        [Sortable]
        [ProtoMember(11)]
        public DateTime DATE_CREATED_UTC
        {
            get;
            set;
        }

        [Filterable(ResourceName.DateUpdated)]
        [Sortable]
        [ProtoMember(12)]
        public DateTime DATE_UPDATED_UTC
        {
            get;
            set;
        }

        [ProtoMember(13)]
        public string USER_CURRENCY
        {
            get;
            set;
        }

        [ProtoMember(14)]
        public string CONTACT_DISPLAY
        {
            get;
            set;
        }

        [ProtoMember(15)]
        public string CONTACT_ORDER
        {
            get;
            set;
        }

        [ProtoMember(16)]
        public int TASK_WEEK_START
        {
            get;
            set;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Always an empty string; no salutation is stored for a user.
        /// </summary>
        public string SALUTATION
        {
            get { return string.Empty; }
        }

        // Implements IEntityId
        public long EntityId
        {
            get
            {
                return USER_ID;
            }
            // Narrows with a cast that is unchecked by default, so a long beyond int range wraps,
            // e.g. 2147483648 becomes -2147483648.
            set
            {
                USER_ID = (int)value;
            }
        }

        /// <summary>
        /// Returns whatever GetFormattedName builds for this user; the text is not assembled from
        /// FIRST_NAME and LAST_NAME in this class.
        /// </summary>
        public override string ToString()
        {
            return AlrivanServices.UserSettings.GetFormattedName(this);
        }

        #endregion
    }
    #endregion
}
