/*
 * Holds a settable set of entity ids viewed in real time.
 */
using System.Collections.Generic;

namespace NorvoNo
{
    public interface IWhoIsViewingController
    {
        HashSet<long> EntityIdsViewedInRealTime { get; set; }
    }
}
