/*
 * Exception that record editors rethrow instead of reporting, so callers handle offline cases.
 */
using System;

namespace NorvoNo.SAL
{
    public class NoConnectionException : Exception
    {
        public NoConnectionException() : base() { }

        public NoConnectionException(string message, Exception innerException) : base(message, innerException) {}
    }
}
