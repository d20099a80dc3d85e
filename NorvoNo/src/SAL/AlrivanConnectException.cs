/*
 * Exception that carries a message and wraps the underlying cause.
 */
using System;

namespace NorvoNo.SAL
{
    public class AlrivanConnectException : Exception
    {
        public AlrivanConnectException(string message, Exception innerException) : base(message, innerException) { }
    }
}
