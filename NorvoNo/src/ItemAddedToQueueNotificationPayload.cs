namespace NorvoNo
{
    /// <summary>
    /// Data contained in an FCM notification sent by Alrivan Online's SilverFyre when a new queue item is
    /// added to a queue that the current user is tracking.
    /// </summary>
    public class ItemAddedToQueueNotificationPayload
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
        /// The name of the item that was added (typically the name of the lead that was added).
        /// </summary>
        public string ENTITY_LABEL { get; set; }
    }
}
