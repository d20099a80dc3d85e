/*
 * Lets callers hide the keyboard and subscribe to visibility changes, reported as a bool.
 */
using System;

namespace NorvoNo
{
    public interface IKeyboardHelper
    {
        event Action<bool> VisbilityChanged;
        void HideKeyboard();
    }
}
