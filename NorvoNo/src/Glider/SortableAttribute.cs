/*
 * Attribute holding an optional ResourceName for sorting. Without AttributeUsage it takes the
 * language defaults: any target, once each, inherited.
 */
using System;

namespace NorvoNo.Glider
{
    public class SortableAttribute : Attribute
    {
        public SortableAttribute()
        {
            Name = (ResourceName) (-1);
        }

        public SortableAttribute(ResourceName name)
        {
            Name = name;
        }

        public ResourceName Name { get; private set; }
    }
}
