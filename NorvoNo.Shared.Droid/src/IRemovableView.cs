/*
 * Pairs a read-only view model with a settable callback that receives the item view.
 */
using System;

namespace NorvoNo.Shared.Droid
{
    public interface IRemovableView<TViewModel, TItemView>
    {
        TViewModel ViewModel { get; }

        Action<TItemView> OnRemove { get; set; }
    }
}
