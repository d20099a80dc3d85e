/*
 * Character cursor for JSON parsing: advance, step back, current character and length.
 */
namespace NorvoNo.JSON
{
    public interface IJsonParserInput
    {
        void Back();
        char Next();
        char Current { get; }
        int Length { get; }
    }
}
