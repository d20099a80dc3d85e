/*
 * Exposes a settable set of bulk selections; a HashSet ignores duplicate entries.
 */
using System.Collections.Generic;

namespace NorvoNo
{
    public interface IBulkSelectionController
    {
        HashSet<IBulkSelection> BulkSelections { get; set; }
    }
}
