/*
 * Kinds of record an email contact can be, with Unknown first as the default.
 */
namespace NorvoNo.ViewModels
{
    public enum EmailContactKind
    {
        Unknown,
        Contact,
        Lead,
        Organisation
    }
}
