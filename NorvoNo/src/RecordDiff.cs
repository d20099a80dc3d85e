/*
 * Holds a record's list of property diffs. The list starts empty rather than null, but the setter
 * can replace it with null.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using System.Collections.Generic;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class RecordDiff
    {
        private List<RecordPropertyDiff> items = new List<RecordPropertyDiff>();

        public List<RecordPropertyDiff> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }
}
