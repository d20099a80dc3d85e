using System;
using NorvoNo.BL.Contracts;

namespace NorvoNo.SAL
{
    /// <summary>
    /// Thrown when the API responds to a PUT with a 409 Conflict error
    /// </summary>
    public class AlrivanConflictException : Exception
    {
        /// <summary>
        /// theirVersion may be null when no server copy could be read.
        /// </summary>
        public AlrivanConflictException(IBusinessEntity theirVersion)
        {
            TheirVersion = theirVersion;
        }

        /// <summary>
        /// The version on the server, or null if invalid/none could be retrieved or validated
        /// </summary>
        public IBusinessEntity TheirVersion { get; set; }
    }
}
