using NorvoNo.BL;
using System.Collections.Generic;

namespace NorvoNo
{
    /// <summary>
    /// Represents a message received over a web socket
    /// </summary>
    public class SocketMessage
    {
        /// <summary>
        /// The <see cref="WebSocketNotificationType" /> of the message.
        /// </summary>
        public string WebSocketNotificationType { get; set; }
        /// <summary>
        /// Users currently viewing the entity identified by EntityId.
        /// </summary>
        public List<RealTimeEntityViewUser> RealTimeEntityViewUsers { get; set; }
        /// <summary>
        /// The entity the message concerns.
        /// </summary>
        public long EntityId { get; set; }
    }
}
