namespace NorvoNo
{
    /// <summary>
    /// Data contained in an FCM notification sent by Alrivan Online's SilverFyre when a queue item is
    /// updated in a queue that the current user is tracking.
    /// </summary>
    public class ItemUpdatedInQueueNotificationPayload
    {
        /// <summary>
        /// The name of the queue that the user is subscribed to and the new queue item was added to.
        /// </summary>
        public string QUEUE_NAME { get; set; }
        /// <summary>
        /// The entity type of the queue (e.g. "LEAD", "CONTACT", etc.) that the queue notification was sent for.
        /// </summary>
        public string ENTITY_NAME { get; set; }
        /// <summary>
        /// The name of the item that was updated (typically the name of the lead that was updated).
        /// </summary>
        public string ENTITY_LABEL { get; set; }
        /// <summary>
        /// The person who last updated the item that was updated.
        /// </summary>
        public string UPDATED_BY { get; set; }
    }
}
