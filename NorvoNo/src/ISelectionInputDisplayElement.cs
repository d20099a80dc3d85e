/*
 * Display element with settable visible keys and a setter for the selected key.
 */
using System.Collections.Generic;

namespace NorvoNo
{
    public interface ISelectionInputDisplayElement<TKey>
    {
        IEnumerable<TKey> VisibleKeys { get; set; }

        void SetSelection(TKey index);
    }
}
