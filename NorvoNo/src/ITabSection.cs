/*
 * A section exposing a label and a total count.
 */
namespace NorvoNo
{
    public interface ITabSection
    {
        string SECTION_LABEL { get; }
        int TOTAL_COUNT { get; }
    }
}
