/*
 * Adds no members to Exception; each constructor passes its message and inner exception straight
 * to the base.
 */
using System;

namespace NorvoNo {
    public class AlrivanSaveException : Exception {
        public AlrivanSaveException() : base() { }
        public AlrivanSaveException(string message) : base(message) { }
        public AlrivanSaveException(string message, Exception innerException) : base(message, innerException) { }
    }
}
