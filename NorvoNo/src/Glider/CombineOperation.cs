/*
 * Logical And or Or for combining conditions; And is the default.
 */
namespace NorvoNo.Glider
{
    public enum CombineOperation
    {
        And,
        Or
    }
}
