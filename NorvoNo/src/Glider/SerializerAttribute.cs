/*
 * Lets classes or properties be flagged as ignored for serialization.
 */
using System;

namespace NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class SerializerAttribute : Attribute
    {
        public bool Ignore { get; set; }
    }
}
