/*
 * Lets a view hold a callback that takes one bool, for its add option.
 */
using System;

namespace NorvoNo.Shared.Droid
{
    public interface IAddableView
    {
        Action<bool> OnShowAddOption { get; set; }
    }
}
