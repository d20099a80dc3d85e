/*
 * Defines two attributes for properties: one binds a property to a column by name and optional
 * table type, the other records a DateTimeKind.
 */
using NorvoNo.BL;
using System;

namespace NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnBindingAttribute : Attribute
    {
        /// <summary>
        /// With no arguments, both TableType and BindToName stay null.
        /// </summary>
        public ColumnBindingAttribute() : this(null, null)
        {
        }

        /// <summary>
        /// Sets only the bound name, so TableType stays null.
        /// </summary>
        public ColumnBindingAttribute(string bindToName) : this(null, bindToName)
        {
        }

        public ColumnBindingAttribute(Type tableType, string bindToName)
        {
            TableType = tableType;
            BindToName = bindToName;
        }


        public string BindToName { get; set; }

        public Type TableType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DateTimeKindAttribute : Attribute
    {
        public DateTimeKindAttribute(DateTimeKind kind)
        {
            Kind = kind;
        }

        public DateTimeKind Kind { get; private set; }
    }


}
