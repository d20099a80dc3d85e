using Newtonsoft.Json;

namespace NorvoNo
{
    /// <summary>
    /// Represents a user viewing a real-time entity
    /// </summary>
    public class RealTimeEntityViewUser
    {
        /// <summary>
        /// The Alrivan user ID of the viewing user, distinct from ContactId.
        /// </summary>
        public long UserId { get; set; }
        /// <summary>
        /// The Alrivan contact ID of the user
        /// </summary>
        public long ContactId { get; set; }
        /// <summary>
        /// The Alrivan user's login name
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// The Alrivan contact's full name
        /// </summary>
        public string UserContactName { get; set; }
        /// <summary>
        /// A URL to a picture of the user
        /// </summary>
        public string UserContactImageUrl { get; set; }
    }
}
