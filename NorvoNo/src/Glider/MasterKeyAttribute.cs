/*
 * Marks a property as its entity's primary key; allowed once per property.
 */
using System;

namespace  NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Property)]
    public class MasterKeyAttribute : Attribute
    {
        public MasterKeyAttribute()
        {
        }
    }
}
