/*
 * Property attribute, repeatable, naming a joined table type and the property on it to filter by.
 */
using System;

namespace NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class FilterableJoinedAttribute : Attribute
    {
        public FilterableJoinedAttribute(Type joinedTable, string propertyName)
        {
            JoinedTableType = joinedTable;
            PropertyName = propertyName;
        }

        public Type JoinedTableType { get; set; }
        public string PropertyName { get; set; }
    }
}
