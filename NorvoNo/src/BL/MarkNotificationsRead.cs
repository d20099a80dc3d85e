/*
 * Request body for the PushNotifications/MarkRead endpoint, carrying the ids of the notifications
 * to mark as read.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Glider;
using ProtoBuf;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    [EndPoint( "PushNotifications/MarkRead" )]
    public class MarkNotificationsRead
    {
        [ProtoMember( 1 )]
        public IEnumerable<long> NOTIFICATION_ID_LIST { get; set; }
    }
}
