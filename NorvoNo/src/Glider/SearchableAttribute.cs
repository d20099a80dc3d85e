/*
 * Marks a property as searchable; allowed once per property.
 */
using System;

namespace NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SearchableAttribute : Attribute
    {
        public SearchableAttribute()
        {
        }
    }
}
