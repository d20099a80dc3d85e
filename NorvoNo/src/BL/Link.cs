/*
 * Links up to six records through nullable foreign keys: a contact, an organisation, two
 * opportunities and two projects. Each link also carries free ROLE and DETAILS text. IsDuplicate
 * compares only the ids, and IsEqualLink builds on it by also requiring the same ROLE and DETAILS.
 * ToListOfLinkedIds flattens the ids into a list. SetLinkedEntityId fills one first-position slot
 * from a RelatedObject according to its type.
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
    [Serializer]
    [Parser( AutoLinkToParent = false )]
    [EndPoint( "Links" )]
    [Serializable]
    [ProtoContract]
    [JsonObject( MemberSerialization.OptIn )]
    public class Link : BusinessEntityBase, ILink, IGenericLink
    {
        [ProtoMember( 1 )]
        [MasterKey]
        public long LINK_ID { get; set; }

        [JsonIgnore]
        [DiffIgnore]
        public long EntityId
        {
            get { return LINK_ID; }
            set { LINK_ID = value; }
        }

        [ProtoMember( 2 )]
        [ForeignKey( typeof( Contact ) )]
        public long? CONTACT_ID { get; set; }

        [ProtoMember( 3 )]
        [ForeignKey( typeof( Opportunity ) )]
        public long? OPPORTUNITY_ID { get; set; }

        /// <summary>
        /// Protobuf tag numbers here do not follow declaration order, with 7 on this property and 6
        /// on SECOND_PROJECT_ID. The wire format depends on the numbers, so keep them unchanged
        /// when reordering.
        /// </summary>
        [ProtoMember( 7 )]
        [ForeignKey( typeof( Opportunity ) )]
        public long? SECOND_OPPORTUNITY_ID { get; set; }

        [ProtoMember( 4 )]
        [ForeignKey( typeof( Organisation ) )]
        public long? ORGANISATION_ID { get; set; }

        [ProtoMember( 5 )]
        [ForeignKey( typeof( Project ) )]
        public long? PROJECT_ID { get; set; }

        [ProtoMember( 6 )]
        [ForeignKey( typeof( Project ) )]
        public long? SECOND_PROJECT_ID { get; set; }

        [ProtoMember( 8 )]
        public string ROLE { get; set; }

        [ProtoMember( 9 )]
        public string DETAILS { get; set; }

        /// <summary>
        /// Returns true when all six ids match pairwise, where two nulls count as equal. Failing
        /// that, a link holding two opportunities matches only the same pair in swapped order. For
        /// example, 5/9 against 9/5 first fails the exact check, then returns true. The opportunity
        /// branch returns before the project branch, so a link with both pairs set only tests the
        /// opportunity swap.
        /// </summary>
        public bool IsDuplicate( IGenericLink genericLink )
        {
            // A null or non-Link argument fails the type test and throws ArgumentException.
            if( !( genericLink is Link ) )
            {
                throw new ArgumentException( $"{nameof( genericLink )} must be an {GetType()} here." );
            }
            var link = genericLink as Link;

            if( CONTACT_ID == link.CONTACT_ID && OPPORTUNITY_ID == link.OPPORTUNITY_ID
                && SECOND_OPPORTUNITY_ID == link.SECOND_OPPORTUNITY_ID && PROJECT_ID == link.PROJECT_ID
                && ORGANISATION_ID == link.ORGANISATION_ID && SECOND_PROJECT_ID == link.SECOND_PROJECT_ID )
            {
                return true;
            }
            if( OPPORTUNITY_ID != null && SECOND_OPPORTUNITY_ID != null )
            {
                return SECOND_OPPORTUNITY_ID == link.OPPORTUNITY_ID && OPPORTUNITY_ID == link.SECOND_OPPORTUNITY_ID;
            }
            if( PROJECT_ID != null && SECOND_PROJECT_ID != null )
            {
                return SECOND_PROJECT_ID == link.PROJECT_ID && PROJECT_ID == link.SECOND_PROJECT_ID;
            }

            return false;
        }

        public bool IsEqualLink( IGenericLink genericLink )
        {
            if( !( genericLink is Link ) )
            {
                throw new ArgumentException( $"{nameof( genericLink )} must be an {GetType()} here." );
            }
            var link = genericLink as Link;
            // Because this builds on IsDuplicate, a link with its pair swapped still counts as
            // equal when ROLE and DETAILS match.
            return IsDuplicate( link ) && ROLE == link.ROLE && DETAILS == link.DETAILS;
        }

        public List<long?> ToListOfLinkedIds()
        {
            // The list always has six entries in this fixed order, and null slots are kept.
            return new List<long?> { CONTACT_ID, ORGANISATION_ID, OPPORTUNITY_ID, SECOND_OPPORTUNITY_ID, PROJECT_ID, SECOND_PROJECT_ID };
        }

        /// <summary>
        /// Sets only the first-position id of each kind, so the SECOND_ ids are never set here. A
        /// second call with the same type overwrites the earlier id, and any other object type
        /// throws NotImplementedException.
        /// </summary>
        public void SetLinkedEntityId( RelatedObject relatedObject )
        {
            switch( relatedObject.ObjectType )
            {
                case ObjectType.Contact: CONTACT_ID = relatedObject.ObjectId; break;
                case ObjectType.Organisation: ORGANISATION_ID = relatedObject.ObjectId; break;
                case ObjectType.Opportunity: OPPORTUNITY_ID = relatedObject.ObjectId; break;
                case ObjectType.Project: PROJECT_ID = relatedObject.ObjectId; break;
                default: throw new NotImplementedException();
            }
        }
    }
}
