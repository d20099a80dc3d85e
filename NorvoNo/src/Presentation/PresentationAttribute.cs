/*
 * Marks a class with the element type that presents it; only classes can carry this attribute.
 */
using System;

namespace NorvoNo.Presentation
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PresentationAttribute : Attribute
    {
        public PresentationAttribute(Type elementType)
        {
            ElementType = elementType;
        }
        public Type ElementType { get; set; }
    }
}
