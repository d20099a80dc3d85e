/*
 * Holds two property diffs, mine and theirs, for one merge conflict.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class MergeConflict
    {
        public MergeConflict()
        {
        }
        public RecordPropertyDiff MyDiff { get; set; }

        public RecordPropertyDiff TheirDiff { get; set; }
    }
}
