// SYSTEM
using NorvoNo.BL.Contracts;

namespace NorvoNo.Presentation
{
    /// <summary>
    /// Kinds of menu entry: a regular item, a checkable item, or a separator.
    /// </summary>
    public enum MenuItemKind
    {
        Regular,
        Checkable,
        Separator,
    }
}
