/*
 * Edit-item view combining the removable, addable and focusable contracts; it also reports whether
 * it holds a value.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

namespace NorvoNo.Shared.Droid
{
    public interface ICollectionEditItemView<TViewModel, TItemView> : IRemovableView<TViewModel, TItemView>, IAddableView, IFocusableView
        where TViewModel : PresentationObject
        where TItemView : IScreenContainerFragment
    {
        bool HasValue { get; }
    }
}
