/*
 * Exception that signals a connection timeout, with constructors that mirror the base Exception's
 * message and inner-exception overloads.
 */
using System;

namespace NorvoNo.SAL
{
    public class ConnectionTimeoutException : Exception
    {
        public ConnectionTimeoutException()
        { }

        public ConnectionTimeoutException(string message) : base(message)
        { }

        /// <summary>
        /// Takes only a cause, so the message passed to the base is empty and the detail lives in
        /// the inner exception.
        /// </summary>
        public ConnectionTimeoutException(Exception innerException) : base("", innerException)
        { }
        public ConnectionTimeoutException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
