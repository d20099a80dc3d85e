/*
 * Carries a merge's outcome code, its list of conflicts and the resulting diff, all as plain
 * settable properties.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Collections;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class MergeResult
    {
        public MergeResult()
        {
        }
        public MergeResultCode Code { get; set; }

        public IList<MergeConflict> Conflicts { get; set; }

        public RecordDiff MergeDiff { get; set; }
    }
}
