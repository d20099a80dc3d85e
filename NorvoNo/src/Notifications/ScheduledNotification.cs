/*
 * Persisted record that pairs a notification id with a serialized PushNotification and flags for
 * whether it was presented or should be. The Notification property converts lazily between the
 * PAYLOAD JSON and the object and stamps the presenter id on read.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.BL;
using NorvoNo.Glider;
using Newtonsoft.Json;
using System;

namespace NorvoNo.Notifications
{
    public class ScheduledNotification : BusinessEntityBase
    {
        private PushNotification notification;

        /// <summary>
        /// The presenter id is the entity ID cast to int.
        /// </summary>
        public int PRESENTER_ID => (int)ID;

        [ForeignKey( typeof( Notification ) )]
        public long NOTIFICATION_ID { get; set; }

        public DateTime DATE_CREATED_UTC { get; set; }

        public bool IS_PRESENTED { get; set; }

        public bool SHOULD_PRESENT { get; set; }

        public string PAYLOAD { get; set; }

        /// <summary>
        /// Excluded from JSON so the entity carries the notification only through PAYLOAD.
        /// </summary>
        [JsonIgnore]
        public PushNotification Notification
        {
            get
            {
                // The result is cached once found; an empty or unreadable payload yields null and
                // is parsed again on the next access.
                if( notification == null )
                {
                    notification = GetPayload( PAYLOAD, PRESENTER_ID );
                }
                return notification;
            }
            set
            {
                notification = value;
                // Setting null stores an empty PAYLOAD, which later reads back as null.
                PAYLOAD = notification != null ? JsonConvert.SerializeObject( notification ) : string.Empty;
            }
        }

        /// <summary>
        /// Returns null for empty or unreadable JSON instead of throwing. The presenter id is not
        /// taken from the payload and is set on each result.
        /// </summary>
        public static PushNotification GetPayload( string payload, int presenterId )
        {
            try
            {
                if( string.IsNullOrEmpty( payload ) )
                    return null;

                var result = JsonConvert.DeserializeObject<PushNotification>( payload );
                result.PresenterId = presenterId;

                return result;
            }
            catch
            {
                return null;
            }
        }
    }
}
