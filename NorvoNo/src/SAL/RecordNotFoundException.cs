/*
 * Plain exception type with an optional message and no extra data.
 */
using System;

namespace NorvoNo.SAL
{
    public class RecordNotFoundException : Exception
    {
        public RecordNotFoundException(): base() { }

        public RecordNotFoundException(string message) : base(message) { }
    }
}
