/*
 * Class attribute naming the source table type, with a flag for a dynamic table name.
 */
using System;

namespace NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SourceTableAttribute : Attribute
    {
        public SourceTableAttribute(Type tableType)
        {
            TableType = tableType;
        }

        public Type TableType { get; set; }

        public bool IsTableNameDynamic { get; set; }
    }
}
