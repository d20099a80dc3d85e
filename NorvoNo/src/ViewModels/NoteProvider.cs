/*
 * Sources a note can belong to; Alrivan is first, so it is the default.
 */
namespace NorvoNo.ViewModels
{
    public enum NoteProvider
    {
        Alrivan,
        Evernote
    }
}
