/*
 * Repeatable property attribute naming the table type that a key value refers to.
 */
using System;

namespace NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ForeignKeyAttribute : Attribute
    {
        public ForeignKeyAttribute(Type tableType)
        {
            TableType = tableType;
        }

        public Type TableType { get; set; }
    }
}
