/*
 * Class attribute for parser options. It is not inherited, and linking to the parent is on by
 * default.
 */
using System;

namespace NorvoNo.Glider
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ParserAttribute : Attribute
    {
        public bool AutoGenerateID { get; set; }

        public bool AutoLinkToParent { get; set; } = true;
    }
}
