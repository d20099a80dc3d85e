/*
 * A list of untyped rows with a section Header, used as one group in grouped list sources.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo
{
    public class ItemsHolder : List<object>
    {
        public ItemsHolder()
        {

        }

        public ItemsHolder(string header, IEnumerable enumerable)
            : base(enumerable.Cast<object>())
        {
            Header = header;
        }

        public string Header { get; set; }

        public override string ToString()
        {
            // May return null when no header was set.
            return Header;
        }
    }
}
