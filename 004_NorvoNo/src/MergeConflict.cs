using Newtonsoft.Json;
using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// One conflicting pair of property changes, mine and theirs.
    /// </summary>
    public class MergeConflict
    {
        public MergeConflict()
        {
        }
        public RecordPropertyDiff MyDiff { get; set; }

        public RecordPropertyDiff TheirDiff { get; set; }
    }
}
