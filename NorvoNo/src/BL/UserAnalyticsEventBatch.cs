/*
 * Batch of user analytics events grouped under one Guid BATCH_ID, bound to the
 * Analytics/UserAnalytics endpoint and carried through protobuf-net under tags 1 and 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using NorvoNo.Glider;

namespace NorvoNo.BL
{
    #region UserAnalyticsEventBatch

    [EndPoint("Analytics/UserAnalytics")]
    [Serializer]
    [Serializable]
    [ProtoContract]
    public class UserAnalyticsEventBatch
    {
        [ProtoMember(1)]
        public Guid BATCH_ID
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public List<UserAnalyticsEvent> EVENTS
        {
            get;
            set;
        }
    }
    #endregion
}
