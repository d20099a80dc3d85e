/*
 * Picks the menu icon for a note provider.
 */
using System;
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
    public static class NoteProviderExtensions
    {
        public static ImageSource ToImageResource(this NoteProvider noteProvider)
        {
            switch (noteProvider)
            {
                case NoteProvider.Alrivan:
                    // On iOS the icon is loaded as "ic_note_menu" without an extension; other
                    // platforms load the PNG file.
                    return ImageSource.FromFile(Device.RuntimePlatform == "iOS" ? "ic_note_menu" : "notes_24dp.png");


                case NoteProvider.Evernote:
                    return ImageSource.FromFile("evernote.png");

                // Every other provider throws, so a new NoteProvider value needs a case here.
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
