/*
 * Property attribute marking a field as filterable under a ResourceName. It has optional
 * property-name, matching-kind, lookups and value-filter settings. A property may carry several.
 */
using System;

namespace NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class FilterableAttribute : Attribute
    {
        public FilterableAttribute(ResourceName name)
        {
            // Matching defaults to Auto unless set in the attribute usage.
            MatchingKind = FilterableMatchingKind.Auto;
            Name = name;
        }

        public ResourceName Name { get; private set; }
        public string PropertyName { get; set; }
        public FilterableMatchingKind MatchingKind { get; set; }
        public string LookupsProperty { get; set; }

        public string ValueFilterName { get; set; }
    }
}
