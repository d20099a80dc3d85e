#region Namespaces

using System.Collections.Generic;
using NorvoNo.BL.Contracts;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// Data transfer object containing resolved record level permissions information, that implements <see cref="ISecurable"/>.
    /// </summary>
    public class PermissionsInfo : ISecurable
    {
        /// <summary>
        /// Forwarded to <see cref="ISecurable"/>.
        /// </summary>
        public string VISIBLE_TO { get; set; }

        /// <summary>
        /// Forwarded to <see cref="ISecurable"/>.
        /// </summary>
        public long? VISIBLE_TEAM_ID { get; set; }

        /// <summary>
        /// Display name resolved for VISIBLE_TEAM_ID; it is not part of ISecurable.
        /// </summary>
        public string VISIBLE_TEAM_NAME { get; set; }

        /// <summary>
        /// Forwarded to <see cref="ISecurable"/>.
        /// </summary>
        public string VISIBLE_USER_IDS { get; set; }

        /// <summary>
        /// Resolved names for VISIBLE_USER_IDS, one entry per user.
        /// </summary>
        public List<string> VISIBLE_USER_NAMES { get; set; }
    }
}
