/*
 * Holds small presentation helpers: an exception with a fixed message for a destroyed element, an
 * immutable pair of a cancel flag and a chosen option, and an extension that raises
 * PropertyChanged for the calling member.
 */
using System;
using System.ComponentModel;
using CSharpForMarkup;
using NorvoNo.BL;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using NorvoNo.ViewModels;

namespace NorvoNo.Presentation
{
    public class ElementDestroyedException : Exception
    {
        public ElementDestroyedException()
            : base("Element has been destroyed and can not be used anymore")
        { }
    }

    public class ElementDialogResult<T>
    {
        public ElementDialogResult(bool canceled, T optionChosen)
        {
            Canceled = canceled;
            OptionChosen = optionChosen;
        }
        public bool Canceled { get; private set; }
        public T OptionChosen { get; private set; }
    }

    public static class ElementHelpers
    {
        /// <summary>
        /// CallerMemberName fills propertyName from the calling member, so calling this from a
        /// property setter reports that property; a null handler means nothing is raised.
        /// </summary>
        public static void NotifyPropertyChanged(this object sender, PropertyChangedEventHandler handler, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (handler != null)
            {
                handler(sender, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
